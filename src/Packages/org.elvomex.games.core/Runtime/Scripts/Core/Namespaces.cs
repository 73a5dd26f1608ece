// Namespaces that LobbyMain and LobbyDemoModeAutoScroller import without using any type of them.
namespace org.ElvoMex.Core.Device
{
}

namespace org.ElvoMex.Core.SimpleFSM
{
}

namespace org.ElvoMex.Core.Utils.Paths
{
}
