// Namespaces that GameBallController and PlinkoBall import without using any type of them.
namespace SolreTec.Plinko.Extension
{
}

namespace SolreTec.Plinko.Views.GridObjects.Zeros
{
}

namespace SolreTec.Common.GameComponents.Views
{
}
