// Namespaces that PiggyTest imports without using any type of them.
namespace SolreTec.Internal.Proto.PriteVio
{
}

namespace SolreTec.Slots.Slot
{
}
