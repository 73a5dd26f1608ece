/*
 * Scene entry for an external app. It launches the executable whose path GamesService.LoadGame
 * stored as ExternalAppPath. It returns to the Lobby scene when the app exits or fails to start.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using static org.ElvoMex.Tools.GlobalModelFields;
using UnityEngine;

namespace SolreTec.Lobby {
    public class ExternalAppMain : MonoBehaviour {
        [SerializeField] private ExternalGameLauncher _launcher;

        private void Start() {
            Windows.LoadingWindow = true;

            // Subscribed before the launch so an early exit is not missed.
            _launcher.GameClosed += OnGameClosed;

            if (!_launcher.LoadExternalApp(GlobalModel.GetString("ExternalAppPath"))) {
                OnGameClosed(-1);
            }
        }

        private void OnDestroy() {
            _launcher.GameClosed -= OnGameClosed;
        }

        private void OnGameClosed(int exitCode) {
            Log.Info("Return To Lobby");
            SceneLogger.ChangeScene("Lobby");
        }
    }
}
