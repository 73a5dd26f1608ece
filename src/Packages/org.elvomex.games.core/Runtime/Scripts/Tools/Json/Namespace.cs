// A namespace that PiggyTest imports without using any type of it.
namespace org.ElvoMex.Tools.Json
{
}
