// A namespace that GamesService imports without using any type of it.
namespace SolreTec.Common.DynamicConfig
{
}
