// Stand-in for UnityEngine.Application: the data folders lie under one temporary folder of this
// run (or under UNITY_DATA_PATH), the StreamingAssets beside the program, as the build ships
// them; absoluteURL is set by the host, and Quit ends the frame loop.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static readonly Lazy<string> _root = new Lazy<string>(CreateRoot);
        private static string _absoluteUrl = "";

        /// <summary>The player's "Player_Data" folder, two levels below the root, so that the code's
        /// "dataPath/../.." (screen settings file, updates folder) stays inside the root.</summary>
        public static string dataPath => Folder("Player", "Player_Data");

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static string persistentDataPath => Folder("Persistent");

        public static string absoluteURL => _absoluteUrl;

        public static bool isFocused => true;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Stand-in only, not Unity's API: sets absoluteURL, as the page address does in a
        /// WebGL build.</summary>
        public static void SetAbsoluteUrl(string url) => _absoluteUrl = url ?? "";

        public static void Quit() => EngineLoop.QuitRequested = true;

        private static string CreateRoot()
        {
            var root = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
            if (string.IsNullOrEmpty(root))
                return Directory.CreateTempSubdirectory("unity-").FullName;
            return Path.GetFullPath(root);
        }

        private static string Folder(params string[] parts)
        {
            var path = Path.Combine(_root.Value, Path.Combine(parts));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
