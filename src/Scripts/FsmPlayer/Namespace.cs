// A namespace that SPRocketReady and SPRocketTakeWait import without using any type of it.
namespace Stats
{
}
