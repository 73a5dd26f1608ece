// Namespaces that the Rocket views (RocketPlayers, RocketPlayerTimer, Kf, RocketGameStates) import without using any type of them.
namespace RocketGame.Graph
{
}

namespace SolreTec.Common.Internal.Scripts.Model
{
}

namespace SolreTec.Common.Internal.Scripts.Tools.Binders
{
}
