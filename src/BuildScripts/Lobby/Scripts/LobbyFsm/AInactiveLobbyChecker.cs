/*
 * Base for components that react when players stop interacting while the lobby offers more than
 * one game. A loop calls CheckInactive; player actions and cash-outs refresh LastPlayerInput in
 * the model. Any change of that value clears IsDemoMode, and an expired wait calls
 * OnInactiveCallback.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using static org.ElvoMex.Tools.GlobalModelFields;
using SolreTec.Common.GameComponents.GameEvent;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;

namespace SolreTec.Lobby {
    public abstract class AInactiveLobbyChecker : Binder {
        /// <summary>
        /// Wait in seconds before the first trigger, 1800 by default. Later triggers use
        /// _demoModeWaitTime, 900 by default, while IsDemoMode stays set.
        /// </summary>
        [SerializeField] protected double _firstWaitTime = 30 * 60;
        [SerializeField] protected double _demoModeWaitTime = 15 * 60;


        public bool IsDemoMode{
            get => Model.Get("IsDemoMode", false);
            set => Model.Set("IsDemoMode", value);
        }

        public DateTime LastPlayerInput {
            get => Model.Get("LastPlayerInput", new DateTime());
            set => Model.Set("LastPlayerInput", value);
        }

        protected virtual bool NeedCheck => true;

        protected AInactiveLobbyChecker() => AddLoop(CheckInactive, 1f);

        protected override void BindOnStart() {
            base.BindOnStart();
            AutoBind<MwGameEvent>("OnGameEvent", OnGameEvent);
            AutoBind(Constants.OnChanged("LastPlayerInput"), OnPlayerInputChanged);
        }

        protected void OnGameEvent(MwGameEvent ev) {
            switch (ev.Type) {
                case EGameEventType.Action:
                case EGameEventType.CashOut:
                    LastPlayerInput = DateTime.UtcNow;
                    break;
            }
        }

        protected void CheckInactive() {
            if (!Services.GamesService.IsLobbyEnabled)
                return;
            if (!NeedCheck)
                return;
            // Seeds the timestamp on the first check, so the wait counts from now.
            if (!Model.ContainsKey("LastPlayerInput")) {
                LastPlayerInput = DateTime.UtcNow;
                return;
            }

            var lastPlayerInput = LastPlayerInput;
            double dif = IsDemoMode ? _demoModeWaitTime : _firstWaitTime;
            if ((DateTime.UtcNow - lastPlayerInput).TotalSeconds < dif)
                return;
            // SilentSet is used instead of the setter because the setter's change event would run
            // OnPlayerInputChanged and clear the demo mode set just below. Input at t=0 triggers
            // at 1800 s, then every 900 s.
            Model.SilentSet("LastPlayerInput", DateTime.UtcNow);
            IsDemoMode = true;
            OnInactiveCallback();
        }

        protected virtual void OnPlayerInputChanged() {
            IsDemoMode = false;
        }

        protected abstract void OnInactiveCallback();
    }
}
