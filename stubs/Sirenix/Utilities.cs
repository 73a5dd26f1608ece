// Stand-in for Odin's Sirenix.Utilities.UnityExtensions: SafeIsUnityNull is Unity's null test.
namespace Sirenix.Utilities
{
    public static class UnityExtensions
    {
        public static bool SafeIsUnityNull(this UnityEngine.Object obj) => obj == null;
    }
}
