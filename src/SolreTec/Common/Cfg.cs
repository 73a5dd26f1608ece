/*
 * Static client settings: the device limit, folder paths, a version string with a derived long
 * version, shortcuts to the shared Settings models and events, and per-url-type connection lists
 * that the static constructor fills once before first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Client;
using org.ElvoMex.Tools.Internal;

namespace SolreTec.Common {
    public static class Cfg {
        /// <summary>
        /// Ключ для автообновления
        /// </summary>
        public const string UpdateKey = "UPDATE_KEY_PLACEHOLDER";

        /// <summary>
        /// Максимум устройств
        /// </summary>
        public const int MaxDevices = 8;
        
        public static string PathInfoFolder;
        public static string PathUpdateFolder => UnityEngine.Application.dataPath + "/../../updates";

        /// <summary>
        /// Информация об текущей активной ссылке для подключения<br />
        /// </summary>
        public static UrlType CurrentUrlType;

        private static string __version__;

        public static string Version => "1.235";
        public static string GetCorrectVersion()
        {
            // Splits the version on dots; it needs at least two integer parts, or parsing or
            // ver[1] throws.
            var ver = Version.Split(".").Select(int.Parse).ToArray();
            var fraction = Math.Floor((Math.Pow(Math.Sqrt(Math.Pow(ver[1], 13d) + 2d) * 17d + 3d, 4d) % 1_000d));
            // For version 1.235 the result starts with "7.1.0235.", because the second part is
            // padded to four digits; the floored remainder below 1000 is padded to three digits.
            return $"7.{ver[0]}.{ver[1]:0000}.{fraction:000}";
        }

        public static bool TestMode { get; set; }

        public static DynamicModel Model => Settings.Model;
        public static DynamicModel GlobalModel => Settings.GlobalModel;
        public static void Invoke(string eventName) => Settings.Invoke(eventName);

        public static Dictionary<UrlType, List<ServerDataConnection>> AvailableConnectionsOld { get; set; }
        public static Dictionary<UrlType, List<ServerDataConnection>> AvailableConnectionsWeb { get; set; }

        // The servers of every url type are on this machine: TCP on 127.0.0.1:8077, web at
        // http://localhost:8076/ (Startup and DebugDataWeb2 replace it with -base_url).
        static Cfg() {
            AvailableConnectionsOld = new Dictionary<UrlType, List<ServerDataConnection>>();
            AvailableConnectionsWeb = new Dictionary<UrlType, List<ServerDataConnection>>();
            // Every UrlType value gets its own list instance, so changing one type's list leaves
            // the others as they are.
            foreach (UrlType type in Enum.GetValues(typeof(UrlType))) {
                AvailableConnectionsOld[type] = new List<ServerDataConnection> { new ServerDataConnection("127.0.0.1", "127.0.0.1", 8077) };
                AvailableConnectionsWeb[type] = new List<ServerDataConnection> { new ServerDataConnection("http://localhost:8076/", "http://localhost:8076/", 0) };
            }
        }
    }
}
