// Namespaces that SPRocketReady and SPRocketTakeWait import without using any type of them.
namespace Stats
{
}

namespace Plugins.log4uni.Scripts
{
}
