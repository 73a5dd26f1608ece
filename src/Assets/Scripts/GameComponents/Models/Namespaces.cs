// Imported by the player icons, which use no type of them.
namespace SolreTec.GameComponents.Models.Serializable
{
}
