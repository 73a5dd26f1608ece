// Namespaces that the Rocket player states and RocketPlayerMain import without using any type of them.
namespace SolreTec.Audio
{
}

namespace SolreTec.FsmPlayer
{
}

namespace SolreTec.SingleGameCommon.Client
{
}

namespace SolreTec.SingleGameCommon.Helpers
{
}

namespace SolreTec.UI.Circles
{
}

namespace SolreTec.UI.Info
{
}

namespace SolreTec.RocketGame.Menu
{
}

namespace SolreTec.RocketGame.Stake
{
}
