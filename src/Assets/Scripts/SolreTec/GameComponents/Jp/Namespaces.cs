// Namespaces that the jackpot items import without using any type of them.
namespace SolreTec.Consts
{
}

namespace SolreTec.Common.ScriptableObjects
{
}
