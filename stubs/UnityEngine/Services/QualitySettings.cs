// Stand-in for UnityEngine.QualitySettings: Unity's default six quality levels, the current one
// (Ultra, the standalone default) and vSyncCount, stored only.
using System;

namespace UnityEngine
{
    public static class QualitySettings
    {
        private static readonly string[] _names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        private static int _level = _names.Length - 1;

        public static string[] names => (string[])_names.Clone();

        /// <summary>
        /// Only stored here; in Unity it paces frames to vertical sync.
        /// </summary>
        public static int vSyncCount { get; set; } = 1;

        public static int GetQualityLevel() => _level;

        public static void SetQualityLevel(int index) => _level = Math.Clamp(index, 0, _names.Length - 1);
    }
}
