// Namespaces that FruitsPlayerMain and SPRiskReady import without using any type of them.
namespace org.ElvoMex.Core.Dissolves
{
}

namespace SolreTec.Common.Animations
{
}
