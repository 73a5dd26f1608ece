// A namespace that ClientGameConfig, Startup and CommonUtils import without using any type of it.
namespace org.ElvoMex.Tools.Internal.Misc
{
}
