/*
 * Exposes shared app state as typed static properties, each backed by a string key in GlobalModel.
 * Getters pass a fallback that is returned when no value is stored, and setters write through
 * GlobalModel.Set. Nested classes only group related keys by area. The exceptions are ValueFormat,
 * which reads Model instead, DeviceInputAvailable, which logs on set, AppliedSecondDisplayIndex,
 * which picks Set or SilentSet, and two audio mutes that also call DataSaver.Save.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Games;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.ToolsWebGL;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Tools.TextLang;
using SolreTec;
using SolreTec.Common;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Services;
using SolreTec.Common.RenriVio;
using SolreTec.Lobby;
using ZalmeNo.Internal.Proto.Stellar;
using System;
using UnityEngine;

namespace org.ElvoMex.Tools
{
    /// <summary>
    /// Holds no state of its own: every value lives in GlobalModel, so code reading the same key
    /// string directly sees the same value.
    /// </summary>
    public class GlobalModelFields
    {
        #region Tools

        public static bool DisconnectMetric
        {
            get => GlobalModel.GetBool("DisconnectMetric", false);
            set => GlobalModel.Set("DisconnectMetric", value);
        }

        public static long ReferrerId
        {
            get => GlobalModel.GetLong("ReferrerId", 0L);
            set => GlobalModel.Set("ReferrerId", value);
        }
        public static bool DisableLoginSystem
        {
            get => GlobalModel.GetBool("DisableLoginSystem", false);
            set => GlobalModel.Set("DisableLoginSystem", value);
        }

        public static bool BlockResetLang
        {
            get => GlobalModel.GetBool("BlockResetLang", false);
            set => GlobalModel.Set("BlockResetLang", value);
        }

        /// <summary>
        /// Falls back to "en" only when nothing is stored under "Language".
        /// </summary>
        public static string Language
        {
            get => GlobalModel.GetString("Language", "en");
            set => GlobalModel.Set("Language", value);
        }

        /// <summary>
        /// Defaults to -1 rather than 0, so callers can tell "not yet known" apart from a real
        /// count of zero.
        /// </summary>
        public static int PlayersCount
        {
            get => GlobalModel.GetInt("PlayersCount", -1);
            set => GlobalModel.Set("PlayersCount", value);
        }
        public static bool LocalServerEnable
        {
            get => GlobalModel.GetBool("LocalServerEnable", false);
            set => GlobalModel.Set("LocalServerEnable", value);
        }

        /// <summary>
        /// Read-only, and it reads Model rather than GlobalModel with no fallback argument, unlike
        /// the properties around it.
        /// </summary>
        public static string ValueFormat => Model.GetString("ValueFormat");

        public static bool DeviceInputAvailable
        {
            get => GlobalModel.GetBool("DeviceInputAvailable", false);
            set
            {
                // Logs on every assignment, even when the value is unchanged, before the store is
                // updated.
                Log.Info($"DeviceInputAvailable = {value}");
                GlobalModel.Set("DeviceInputAvailable", value);
            }
        }

        #endregion
        #region Windows

        /// <summary>
        /// Window visibility flags; each reads as false until set.
        /// </summary>
        public class Windows
        {
            public static bool LoadingWindow
            {
                get => GlobalModel.GetBool("LoadingWindow", false);
                set => GlobalModel.Set("LoadingWindow", value);
            }
            public static bool DisconnectWindow
            {
                get => GlobalModel.GetBool("DisconnectWindow", false);
                set => GlobalModel.Set("DisconnectWindow", value);
            }
            public static bool MetaInfoVisible
            {
                get => GlobalModel.GetBool("MetaInfoVisible", false);
                set => GlobalModel.Set("MetaInfoVisible", value);
            }
        }

        #endregion
        #region Display

        /// <summary>
        /// Display choices: the Applied values sit beside SecondDisplayEnable, which has its own
        /// separate key.
        /// </summary>
        public class Display
        {
            /// <summary>
            /// Read by the AppliedSecondDisplayIndex setter, so assign this first when both change
            /// together.
            /// </summary>
            public static bool AppliedSecondDisplayEnabled
            {
                get => GlobalModel.GetBool("AppliedSecondDisplayEnabled", false);
                set => GlobalModel.Set("AppliedSecondDisplayEnabled", value);
            }
            public static bool SecondDisplayEnable
            {
                get => GlobalModel.GetBool("SecondDisplayEnable", false);
                set => GlobalModel.Set("SecondDisplayEnable", value);
            }

            public static int AppliedMainDisplayIndex
            {
                get => GlobalModel.GetInt("AppliedMainDisplayIndex", 0);
                set => GlobalModel.Set("AppliedMainDisplayIndex", value);
            }
            /// <summary>
            /// Defaults to 1, so an unset second display index differs from the main index default
            /// of 0.
            /// </summary>
            public static int AppliedSecondDisplayIndex
            {
                get => GlobalModel.GetInt("AppliedSecondDisplayIndex", 1);
                set {
                    // Chooses the write path from the current AppliedSecondDisplayEnabled value:
                    // enabled uses Set, disabled uses SilentSet. Either path stores the value
                    // under the same key.
                    if (AppliedSecondDisplayEnabled)
                    {
                        GlobalModel.Set("AppliedSecondDisplayIndex", value);
                    }
                    else
                    {
                        GlobalModel.SilentSet("AppliedSecondDisplayIndex", value);
                    }
                }
            }
        }

        #endregion      
        #region Internal

        /// <summary>
        /// Internal session values: a ping flag, the device id, and the current game data.
        /// </summary>
        public class Internal
        {
            public static bool PingConnectingMessage
            {
                get => GlobalModel.GetBool("PingConnectingMessage", false);
                set => GlobalModel.Set("PingConnectingMessage", value);
            }

            public static ulong DeviceId
            {
                // Returns 0 when no DeviceId is stored, so 0 serves as "unassigned".
                get => GlobalModel.Get<ulong>("DeviceId", 0);
                set => GlobalModel.Set("DeviceId", value);
            }
            public static GameInternalData CurrentInternalData
            {
                // Null until some code stores the current game data.
                get => GlobalModel.Get<GameInternalData>("CurrentInternalData", null);
                set => GlobalModel.Set("CurrentInternalData", value);
            }
        }

        #endregion

        #region Ufo

        public class Ufo
        {
            public static DateTime LastIdleUfoTime
            {
                // The fallback new DateTime() is DateTime.MinValue, so any real timestamp compares
                // later than an unset one.
                get => GlobalModel.Get<DateTime>("LastIdleUfoTime", new DateTime());
                set => GlobalModel.Set("LastIdleUfoTime", value);
            }

            public static bool IdleUfoEnable
            {
                get => GlobalModel.GetBool("IdleUfoEnable", false);
                set => GlobalModel.Set("IdleUfoEnable", value);
            }

            public static string IdleUfoConfig
            {
                // Falls back to null, not an empty string, so callers must check for null.
                get => GlobalModel.GetString("IdleUfoConfig", null);
                set => GlobalModel.Set("IdleUfoConfig", value);
            }
        }

        #endregion
        #region Web

        public class Web
        {
            public static bool SinglePlayerMode
            {
                get => GlobalModel.GetBool("SinglePlayerMode", false);
                set => GlobalModel.Set("SinglePlayerMode", value);
            }
        }

        #endregion
        #region Services
        /// <summary>
        /// Service instances kept in GlobalModel: each getter returns null until its setter is
        /// called, so callers must not assume a service exists.
        /// </summary>
        public class Services
        {
            public static ITokenService TokenService
            {
                get => GlobalModel.Get<ITokenService>("TokenService", null);
                set => GlobalModel.Set("TokenService", value);
            }

            public static GamesService GamesService
            {
                get => GlobalModel.Get<GamesService>("GamesService", null);
                set => GlobalModel.Set("GamesService", value);
            }

            public static InitTextService InitTextService
            {
                get => GlobalModel.Get<InitTextService>("InitTextService", null);
                set => GlobalModel.Set("InitTextService", value);
            }
            public static QRScannerWrapper QrScannerService
            {
                // The key is "QRScannerService", spelled differently from the property name, so
                // direct GlobalModel lookups must use this spelling.
                get => GlobalModel.Get<QRScannerWrapper>("QRScannerService", null);
                set => GlobalModel.Set("QRScannerService", value);
            }

            public static WebPlatformService WebPlatformService
            {
                get => GlobalModel.Get<WebPlatformService>("WebPlatformService", null);
                set => GlobalModel.Set("WebPlatformService", value);
            }

            public static MacAddressChecker MacAddressChecker
            {
                get => GlobalModel.Get<MacAddressChecker>("MacAddressChecker", null);
                set => GlobalModel.Set("MacAddressChecker", value);
            }

            public static GameClientService GameClientService
            {
                get => GlobalModel.Get<GameClientService>("GameClientService", null);
                set => GlobalModel.Set("GameClientService", value);
            }
        }

        #endregion

        #region Cfg

        public class ClientCfg
        {
            public static EDeviceClientType ClientType
            {
                // Stored under the key "EDeviceClientType", not the property name; an unset value
                // reads as the enum's zero value.
                get => GlobalModel.Get<EDeviceClientType>("EDeviceClientType", default(EDeviceClientType));
                set => GlobalModel.Set("EDeviceClientType", value);
            }
            public static ClientGameConfig ClientGameConfig
            {
                get => GlobalModel.Get<ClientGameConfig>("ClientGameConfig", null);
                set => GlobalModel.Set("ClientGameConfig", value);
            }
            public static string MainGameScene
            {
                // Null when no scene name is stored.
                get => GlobalModel.GetString("MainGameScene", null);
                set => GlobalModel.Set("MainGameScene", value);
            }
            public static GamePrefabsHolder GamePrefabsHolder
            {
                get => GlobalModel.Get<GamePrefabsHolder>("GamePrefabsHolder", null);
                set => GlobalModel.Set("GamePrefabsHolder", value);
            }
            public static bool EnableLobby
            {
                get => GlobalModel.GetBool("EnableLobby", false);
                set => GlobalModel.Set("EnableLobby", value);
            }
        }
        #endregion

        #region Audio

        public class Audio
        {
            public static bool MuteAllSound
            {
                get => GlobalModel.GetBool("MuteAllSound", false);
                // Writes to GlobalModel and also calls DataSaver.Save under the same key; the
                // getter reads only GlobalModel.
                set {
                    GlobalModel.Set("MuteAllSound", value);
                    DataSaver.Save(value, "MuteAllSound");
                }
            }
            public static bool MuteBgSound
            {
                get => GlobalModel.GetBool("MuteBgSound", false);
                // Like MuteAllSound, this setter updates GlobalModel and then calls
                // DataSaver.Save.
                set {
                    GlobalModel.Set("MuteBgSound", value);
                    DataSaver.Save(value, "MuteBgSound");
                }
            }
            public static bool MuteSoundFocus
            {
                get => GlobalModel.GetBool("MuteSoundFocus", false);
                // Unlike the two mutes above, the focus mutes are kept only in GlobalModel and
                // never passed to DataSaver.
                set => GlobalModel.Set("MuteSoundFocus", value);
            }
            public static bool MuteMusicFocus
            {
                get => GlobalModel.GetBool("MuteMusicFocus", false);
                set => GlobalModel.Set("MuteMusicFocus", value);
            }
        }

        #endregion
    }
}
