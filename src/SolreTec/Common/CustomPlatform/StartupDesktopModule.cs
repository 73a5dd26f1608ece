/*
 * Prepares a desktop build in three init steps and a token factory. InitLight points the config's
 * info folder at an "info" folder under Unity's persistent data path. InitAll puts a
 * MacAddressChecker and the serialized games service into the global services, starts the device
 * selector under a new scene object with global scope, and then initialises the games service.
 * InitGameSettings reads the two mute flags that DataSaver stored. The token is this machine's
 * device key, which KeyUtils reads or generates.
 */
using System;
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.CustomPlatform;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Tools.TextLang;
using SolreTec.Common.Device;
using SolreTec.Common.RenriVio;
using SolreTec.Lobby;
using UnityEngine;

namespace SolreTec.Common.CustomPlatform
{
    // The start of a desktop build: the info folder, the token and the devices of this machine, and
    // the games the lobby can offer.
    [Serializable]
    public class StartupDesktopModule : IStartupModule
    {
        [SerializeField] private GamePrefabsHolder _gamePrefabsHolder = new GamePrefabsHolder();

        [SerializeField] private DevicePlatformSelector _devicePlatformSelector = new DevicePlatformSelector();

        [SerializeField] private GamesService _gamesService = new GamesService();

        public InitTextService CreateInitTextService()
        {
            return new InitTextService();
        }

        public void InitLight()
        {
            Cfg.PathInfoFolder = DataSaver.CombineEndPoint(Application.persistentDataPath, "info");
        }

        public GamePrefabsHolder GetGamePrefabsHolder()
        {
            return _gamePrefabsHolder;
        }

        public void InitAll()
        {
            GlobalModelFields.Services.MacAddressChecker = new MacAddressChecker();
            _devicePlatformSelector.Init(new GameObject("--Devices"), Scope.Global);

            GlobalModelFields.Services.GamesService = _gamesService;
            _gamesService.Init();
        }

        public void InitGameSettings()
        {
            // The sound settings that GlobalModelFields.Audio saves, and the scene a restart goes to.
            GlobalModelFields.Audio.MuteAllSound = DataSaver.Load<bool>("MuteAllSound");
            GlobalModelFields.Audio.MuteBgSound = DataSaver.Load<bool>("MuteBgSound");
            GlobalModelFields.ClientCfg.MainGameScene = "LauncherPin";
        }

        public ITokenService GetTokenService(string debugToken)
        {
            var tokenService = new TokenService(ByteString.CopyFrom(KeyUtils.GetOrGenerateDeviceKey()));
            // A null or empty debug token leaves the device key as the token.
            if (!string.IsNullOrEmpty(debugToken))
            {
                tokenService.HardSetToken(debugToken);
            }
            return tokenService;
        }
    }
}
