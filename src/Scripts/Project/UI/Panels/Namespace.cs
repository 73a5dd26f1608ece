// A namespace that BotListPool imports without using any type of it.
namespace SolreTec.Common.GameComponents.Direction
{
}
