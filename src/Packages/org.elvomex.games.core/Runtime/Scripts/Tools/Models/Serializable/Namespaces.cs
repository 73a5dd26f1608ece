// Imported by the player icons, which use no type of it.
namespace org.ElvoMex.Tools.Models.Serializable
{
}
