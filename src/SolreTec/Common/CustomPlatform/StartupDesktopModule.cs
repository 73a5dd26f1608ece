using System;
using System.Collections.Generic;
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.CustomPlatform;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Tools.TextLang;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Client;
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

            // The games that GamesService.UpdateGames enables, as their assets would describe them.
            var rocket = GameInfo.Create(EGameType.Rocket, "GAME_Rocket", new GameInternalData("crash", "default", true), 8);
            var games = new List<GameInfo>
            {
                rocket,
                GameInfo.Create(EGameType.FruitsSlot, "GAME_FruitSlot", new GameInternalData("fruitslot", "default", true), 5),
                GameInfo.Create(EGameType.Pig, "GAME_Piggy", new GameInternalData("piggy", "piggy_1"), 8),
                GameInfo.Create(EGameType.MiniApps, "GAME_Plinko", new GameInternalData("plinko", "plinko_x2"), 8),
            };
            GlobalModelFields.Services.GamesService = new GamesService(games, rocket);
            GlobalModelFields.Services.GamesService.Init();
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
            if (!string.IsNullOrEmpty(debugToken))
            {
                tokenService.HardSetToken(debugToken);
            }
            return tokenService;
        }
    }
}
