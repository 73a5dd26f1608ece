/*
 * Inactivity checker that asks the lobby carousel to start auto-scrolling once per idle period.
 * After the request, checks stop until player input or the CarouselLobbyVisible value changes,
 * either of which re-arms it.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;

namespace SolreTec.Lobby {
    public class InactiveScrollLobbyChecker : AInactiveLobbyChecker {
        private bool _wasCheckComplited;

        /// <summary>
        /// Becomes true after a request, which keeps CheckInactive from firing again in the same
        /// idle period.
        /// </summary>
        protected override bool NeedCheck => !_wasCheckComplited;

        public InactiveScrollLobbyChecker() {
            AddAwake(AwakeThis);
            AddStart(StartThis);
            AddDestroy(DestroyThis);
        }

        private void AwakeThis() {
            // Each instance starts armed on awake.
            _wasCheckComplited = false;
        }

        private void StartThis() {
            Settings.Model.EventManager.Bind(Constants.OnChanged("CarouselLobbyVisible"), OnCarouselLobbyVisibleChanged);
        }

        private void DestroyThis() {
            Settings.Model.EventManager.UnBind(Constants.OnChanged("CarouselLobbyVisible"), OnCarouselLobbyVisibleChanged);
        }

        protected override void OnInactiveCallback() {
            _wasCheckComplited = true;
            Settings.Model.EventManager.Invoke("OnLobbyCarouselStartAutoScroll");
        }

        protected override void OnPlayerInputChanged() {
            base.OnPlayerInputChanged();
            _wasCheckComplited = false;
        }

        private void OnCarouselLobbyVisibleChanged() {
            _wasCheckComplited = false;
        }
    }
}
