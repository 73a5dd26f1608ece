// Namespaces that APiggyPlayer, ASPPiggyBase, LocalWebServerPiggy and PiggyTest import without using
// any type of them.
namespace SolreTec.Common.Internal.Animation
{
}

namespace SolreTec.Common.Device.Connection
{
}

namespace SolreTec.Common.Slots
{
}

namespace ZalmeNo.Internal.Proto.SoldeRia
{
}

namespace ZentaVik.Internal.Proto
{
}
