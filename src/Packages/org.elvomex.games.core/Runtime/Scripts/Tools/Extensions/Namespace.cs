// A namespace that ASPPiggyBase and LocalWebServerPiggy import without using any type of it.
namespace org.ElvoMex.Tools.Extensions
{
}
