// A namespace that SDisconnect imports without using any type of it (Startup imports its parent).
namespace org.ElvoMex.Tools.SceneLoader.Helpers
{
}
