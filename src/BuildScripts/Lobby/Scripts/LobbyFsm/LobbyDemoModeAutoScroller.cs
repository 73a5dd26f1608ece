/*
 * Runs the demo-mode carousel tour. When the model raises the On{field}StartAutoScroll event, it
 * queues Next events with pauses and finally selects the Rocket game. Player input or leaving demo
 * mode stops the queued steps.
 */
using System;
using System.Linq;
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Core.Utils.Paths;
using org.ElvoMex.Tools;
using static org.ElvoMex.Tools.GlobalModelFields;
using UnityEngine;

namespace SolreTec.Lobby {
    public class LobbyDemoModeAutoScroller : MonoBehaviourTool {
        /// <summary>
        /// Event name prefix: with Carousel, it listens for OnCarouselStartAutoScroll and sends
        /// CarouselNext.
        /// </summary>
        [SerializeField] private string _field = "Carousel";
        [Space]
        [SerializeField] private float _showGameTime = 20f;
        [SerializeField] private int _fullScrollTimes = 2;

        private LobbyDemoModeAutoScroller() {
            AddStart(StartThis);
            AddDestroy(DestroyThis);
        }

        private void StartThis() {
            Model.EventManager.Bind("On" + _field + "StartAutoScroll", StartCarouselAutoScroll);
            GlobalModel.EventManager.Bind<bool>(Constants.OnChanged("IsDemoMode"), OnDemoModeChanged);
            GlobalModel.EventManager.Bind(Constants.OnChanged("LastPlayerInput"), OnPlayerInputChanged);
        }

        private void DestroyThis() {
            Model.EventManager.UnBind("On" + _field + "StartAutoScroll", StartCarouselAutoScroll);
            GlobalModel.EventManager.UnBind<bool>(Constants.OnChanged("IsDemoMode"), OnDemoModeChanged);
            GlobalModel.EventManager.UnBind(Constants.OnChanged("LastPlayerInput"), OnPlayerInputChanged);

        }

        private void StartCarouselAutoScroll() {
            // Stops any tour still queued before building a new one.
            Path.StopPath();
            int gamesCount = Services.GamesService.Games.Count;
            if (gamesCount == 0)
                return;
            // With 4 games and the defaults, this queues 8 Next steps, each followed by a 20
            // second wait, 160 seconds in all, before the selection.
            for (int k = 0; k < _fullScrollTimes; k++) {
                for (int i = 0; i < gamesCount; i++) {
                    Path.Action(() => Model.EventManager.Invoke(_field + "Next"))
                        .Wait(_showGameTime);
                }
            }
            Path.Action(() => SelectCurrentGame());
        }

        private void SelectCurrentGame() {
            // First throws InvalidOperationException when no offered game is of type Rocket.
            Invoke("OnSelectGame", Services.GamesService.Games.First(x =>
                x.GameInfo.GameType == EGameType.Rocket));
        }

        private void OnPlayerInputChanged() {
            Path.StopPath();
        }

        /// <summary>
        /// Only leaving demo mode stops the tour; entering it does nothing here.
        /// </summary>
        private void OnDemoModeChanged(bool isDemoMode) {
            if (!isDemoMode) {
                Path.StopPath();
            }
        }
    }
}
