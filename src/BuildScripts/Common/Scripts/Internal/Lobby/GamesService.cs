/*
 * Builds the list of playable games from a lobby state message and sends startup to a single game,
 * the lobby scene or a fallback. Init turns the serialized game definitions into a cache and puts
 * an empty available list into the global model, so it must run before any update or load.
 * UpdateGames stores the latest lobby state and filters the cache by enabled modules and connected
 * player count; UpdateGamesOnChange reruns that filter with the stored state. LoadLobbyOrGame then
 * picks a scene from the size of the resulting list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools;
using static org.ElvoMex.Tools.GlobalModelFields;
using SolreTec.Common;
using SolreTec.Common.Device;
using SolreTec.Common.DynamicConfig;
using SolreTec.Common.Internal.Client;
using SolreTec.Internal.Proto.GalleNo;
using UnityEngine;
using RenriVio = SolreTec.Common.RenriVio;

namespace SolreTec.Lobby {
    [Serializable]
    public class GamesService : IDisposable {
        [SerializeField] private List<GameInfo> games;
        [SerializeField] private GameInfo _fallbackGame;

        public List<GameServiceData> Games => AvailableGames;

        public bool IsLobbyEnabled => AvailableGames.Count > 1;

        private Dictionary<string, GameServiceData> _gamesAllCache;

        /// <summary>
        /// Kept in the global model under "AvailableGames" rather than in a field, so other code
        /// reading that entry sees this same list; it reads back as null until Init runs.
        /// </summary>
        public List<GameServiceData> AvailableGames {
            get => GlobalModel.Get("AvailableGames", (List<GameServiceData>)null);
            set => GlobalModel.Set("AvailableGames", value);
        }

        public GameServiceData CurrentGame { get; private set; } = null;

        private PModuleLobbyState _lastLobbyState;

        public void Init() {
            // ToDictionary throws if two configured games share a Key, and lookups later only
            // match when a Key has the form Module_Old.
            _gamesAllCache = games.Select(g => new GameServiceData(g)).ToDictionary(g => g.Key, g => g);
            AvailableGames = new List<GameServiceData>();
        }

        public void LoadGame(EGameType gameType) {
            var gameServiceData = GetGameAtType(gameType);
            if (gameServiceData == null) {
                Log.Error($"Can't load game with type {gameType}");
                return;
            }

            LoadGame(gameServiceData);
        }

        /// <summary>
        /// External apps only store their path and switch scene, leaving CurrentGame and the
        /// internal data untouched; internal games set both before the scene change so the new
        /// scene can read them.
        /// </summary>
        public void LoadGame(GameServiceData game) {
            if (game == null) {
                Log.Error($"Can't load game");
                return;
            }

            if (game.GameInfo.IsExternalApp) {
                if (!game.GameInfo.IsExternalAppAvailable) {
                    Log.Error($"Loading external game {game.GameInfo.GameType} - is not available");
                    return;
                }

                GlobalModel.Set("ExternalAppPath", game.GameInfo.ExternalPathApp);
                SceneLogger.ChangeScene(game.GameInfo.SceneName);

                return;
            }

            Log.Info($"LoadGame {game.GameInfo.GameType}");

            CurrentGame = game;
            org.ElvoMex.Tools.GlobalModelFields.Internal.CurrentInternalData = game.InternalData;
            SceneLogger.ChangeScene(game.GameInfo.SceneName);
        }

        /// <summary>
        /// Returns 0 when one game was loaded, 1 when the lobby opens, and -1 when no games exist,
        /// whether or not the fallback was started.
        /// </summary>
        public int LoadLobbyOrGame() {
            switch (AvailableGames.Count) {
                case 0:
                    Log.Error("Available games is not found");
                    if (_fallbackGame != null && !string.IsNullOrEmpty(_fallbackGame.SceneName)) {
                        Windows.LoadingWindow = true;
                        Log.Error("Loading fallback game");
                        // The fallback is wrapped fresh instead of being taken from the cache, so
                        // it carries no internal data from the lobby state.
                        LoadGame(new GameServiceData(_fallbackGame));
                    }
                    break;

                case 1:
                    Windows.LoadingWindow = true;
                    LoadGame(AvailableGames.FirstOrDefault());
                    return 0;

                default:
                    Windows.LoadingWindow = true;
                    CurrentGame = null;
                    SceneLogger.ChangeScene("Lobby");
                    return 1;
            }

            return -1;
        }

        public void UpdateGames(PModuleLobbyState lobbyState) {
            _lastLobbyState = lobbyState;
            UpdateGames_Internal();
        }

        public void UpdateGamesOnChange() {
            // Does nothing until a first lobby state has arrived, since the filter needs its
            // enabled games.
            if (_lastLobbyState == null)
                return;
            UpdateGames_Internal();
        }

        private void UpdateGames_Internal() {
            // Each enabled entry is matched by the key Module_Old, e.g. Module "A" and Old "1"
            // look up "A_1"; entries with no configured game are dropped.
            var avaibleGames = _lastLobbyState.EnableGames
                .Where(g => _gamesAllCache.ContainsKey($"{g.Module}_{g.Old}"))
                .ToList();
            int playersCount = GetPlayersCount();

            AvailableGames.Clear();
            foreach (var avaibleGame in avaibleGames) {
                var gameServiceData = _gamesAllCache[$"{avaibleGame.Module}_{avaibleGame.Old}"];
                // Internal data is written onto the shared cached object even when the player
                // limit below then leaves the game out.
                gameServiceData.SetInternalData(new GameInternalData(avaibleGame.Module, avaibleGame.Game,
                    avaibleGame.Old));
                // A MaxPlayers of zero or less means no limit; with MaxPlayers 4 and 5 connected
                // players the game is skipped.
                if (gameServiceData.GameInfo.MaxPlayers <= 0 || playersCount <= gameServiceData.GameInfo.MaxPlayers) {
                    AvailableGames.Add(gameServiceData);
                }
            }

            // Installed external apps are added whatever the lobby state or the player count.
            AvailableGames.AddRange(_gamesAllCache.Values
                .Where(g => g.GameInfo.IsExternalApp && g.GameInfo.IsExternalAppAvailable));

            // Rocket is the last resort and is only added when it is configured.
            if (AvailableGames.Count == 0) {
                GameServiceData data = GetGameAtType(EGameType.Rocket);
                if (data != null)
                    AvailableGames.Add(data);
            }
        }

        private int GetPlayersCount() {
            // Only connected devices are counted, and a missing list counts as zero, so every
            // player limit passes.
            List<APlayerDevice> playersDevices = GlobalModel.Get("PlayersDevices", (List<APlayerDevice>)null);
            if (playersDevices == null)
                return 0;
            return playersDevices.Count(x => x.IsConnected);
        }

        private GameServiceData GetGameAtType(EGameType type) {
            return _gamesAllCache.Values.FirstOrDefault(g => g.GameInfo.GameType == type);
        }

        public void Dispose() { }
    }

    /// <summary>
    /// Asset holding a game type, its main scene, internal data and prefabs, created from the
    /// editor's asset menu.
    /// </summary>
    [CreateAssetMenu(menuName =  "Stellar/WebGameInfo", fileName = "WebGameConfig")]
    public class WebGameInfo : ScriptableObject {
        [SerializeField] private EGameType _gameType;
        [SerializeField] private string _mainScene;
        [SerializeField] private GameInternalData _gameInternalData;
        [SerializeField] private RenriVio.GamePrefabsHolder _gamePrefabsHolder;

        public GameInternalData GameInternalData => _gameInternalData;
        public RenriVio.GamePrefabsHolder GamePrefabsHolder => _gamePrefabsHolder;
        public string MainScene => _mainScene;

        public EGameType GameType => _gameType;
    }
}
