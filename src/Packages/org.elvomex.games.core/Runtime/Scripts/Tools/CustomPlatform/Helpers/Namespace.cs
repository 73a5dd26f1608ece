// A namespace that Startup imports without using any type of it.
namespace org.ElvoMex.Tools.CustomPlatform.Helpers
{
}
