/*
 * Base for the Plinko player states. The player's Plinko context, button flags and auto-play
 * switch live in the model under this player's field names, so every state of the same player
 * shares them. OnDeviceEvent turns presses and releases into those flags, bet steps, and calls to
 * the OnFirstButtonClick and OnBigButtonClick hooks that derived states override. After each bet
 * change, the bet and main-button enable flags are recomputed from Cash and written back to the
 * model. Entering a state clears the per-state click marker, so clicks count only for presses
 * begun inside that state.
 */
using System;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Utils;
using SolreTec.Common;
using SolreTec.Common.Device;
using SolreTec.Common.Internal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Utils;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;
using UnityEngine;
using SolreTec.Plinko._SRC.Internal;

namespace SolreTec.Plinko.Players
{
    public abstract class ASPPlinkoBase : AStatePlayerBase
    {

        protected PlayerContextPlinko Plinko
        {
            get => Model.Get<PlayerContextPlinko>(Field("PlayerContextPlinko"));
            set => Model.Set(Field("PlayerContextPlinko"), value);
        }

        /// <summary>
        /// Global model key rather than a per-player field, so all players use one client
        /// requester.
        /// </summary>
        protected PlinkoGameClientRequester Client => Model.Get<PlinkoGameClientRequester>("PlinkoGameClient");

        protected bool LeftButtonPressed
        {
            get => Model.GetBool(Field("LeftButtonPressed"));
            set => Model.Set(Field("LeftButtonPressed"), value);
        }

        protected bool RightButtonPressed
        {
            get => Model.GetBool(Field("RightButtonPressed"));
            set => Model.Set(Field("RightButtonPressed"), value);
        }

        protected bool AutoPlay
        {
            get => Model.GetBool(Field("AutoPlayActive"));
            set => Model.Set(Field("AutoPlayActive"), value);
        }

        /// <summary>
        /// Set by a press made after entering this state; cleared on each enter.
        /// </summary>
        private bool _clickStartedOnThisState;
        /// <summary>
        /// Each state instance keeps its own debounce clock for releases.
        /// </summary>
        private DateTime _lastClick = DateTime.UtcNow;

        public ASPPlinkoBase(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            // Default-bet changes are passed on to BetControl; APlinkoPlayer raises this event
            // only when the default bet leaves 0.
            Bind("OnBetDefaultChanged", () =>
            {
                BetControl.OnBetDefaultChanged();
            });
            AddEnter(BaseEnter);
        }

        private void BaseEnter()
        {
            _clickStartedOnThisState = false;
        }
        protected void ResetPlayerPresses()
        {
            // Clears long presses as well as both flags, so no held button carries over into the
            // next action.
            Input.ResetLongPresses();
            LeftButtonPressed = false;
            RightButtonPressed = false;
        }

        protected MwRequest GetBalanceRequest()
        {
            return new MwRequest()
            {
                PlayersCount = Model.GetInt("PlayersCount"),
                SkipFormats = true
            };
        }

        public void CheckBetDegradation()
        {
            // This player's score is hidden only when BetControl reports a degradation.
            if (!BetControl.CheckBetDegradation()) return;
            Model.EventManager.Invoke(Event("HideScore"));
        }

        protected void OnBtn(string btn)
        {
            switch (btn)
            {
                case "AutoPlay":
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    // Flips the shared flag that every state of this player reads.
                    AutoPlay = !AutoPlay;
                    return;
                case "MaxBet":
                {
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    Model.EventManager.Invoke(CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                    // Selects the last bet step (index 6 for seven bets), then refreshes the
                    // enable flags.
                    Cash.BetIndex = Cash.BetArray.Length - 1;
                    CheckButtonsAvailable();
                    break;
                }
            }
        }

        protected void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            // Flags mirror the button state on both press and release; DoubleButton sets both
            // flags.
            switch (key)
            {
                case ECustomInputCode.FirstButton:
                    LeftButtonPressed = value;
                    break;
                case ECustomInputCode.SecondButton:
                    RightButtonPressed = value;
                    break;
                case ECustomInputCode.DoubleButton:
                    LeftButtonPressed = value;
                    RightButtonPressed = value;
                    break;
            }
            // A press only marks the click as started in this state; actions run on release.
            if (value)
            {
                _clickStartedOnThisState = true;
                return;
            }
            // Runs for every release, including one the debounce then drops.
            Input.ApplyAnyInput();
            if (key != default(ECustomInputCode))
            {
                // Releases less than 150 ms after the last counted one are ignored, so of releases
                // at 0 ms and 120 ms only the first acts. The default key skips this check and
                // does not move the clock.
                if ((DateTime.UtcNow - _lastClick).TotalMilliseconds < 150) return;
                _lastClick = DateTime.UtcNow;
            }
            switch (key)
            {
                case ECustomInputCode.FirstButton:
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    // The sound plays on any release, but the click hook needs a press that began
                    // in this state, so a press carried over from the previous state does nothing.
                    if (!_clickStartedOnThisState) break;
                    OnFirstButtonClick();
                    break;
                case ECustomInputCode.BigButton:
                    if (!_clickStartedOnThisState) break;
                    OnBigButtonClick();
                    break;
                case ECustomInputCode.SecondButton:
                {
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    Model.EventManager.Invoke(CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                    // SecondButton and ScrollMoveUp step the bet up by one and ScrollMoveDown
                    // steps it down; each then recomputes the enable flags.
                    Cash.BetIndex += 1;
                    CheckButtonsAvailable();
                    break;
                }
                case ECustomInputCode.ScrollMoveDown:
                {
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    Model.EventManager.Invoke(CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                    Cash.BetIndex -= 1;
                    CheckButtonsAvailable();
                    break;
                }
                case ECustomInputCode.ScrollMoveUp:
                {
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    Model.EventManager.Invoke(CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                    Cash.BetIndex += 1;
                    CheckButtonsAvailable();
                    break;
                }
            }
        }

        protected virtual void OnFirstButtonClick()
        {
            
        }

        protected virtual void OnBigButtonClick()
        {
            
        }

        protected void UpdateBetButtonsAvailable()
        {
            // With seven bets, index 6 disables max and up, and index 0 disables down.
            Model.Set(Field("BtnMaxBetEnable"), Cash.BetIndex < Cash.BetArray.Length - 1);
            Model.Set(Field("BtnBetUpEnable"), Cash.BetIndex < Cash.BetArray.Length - 1);
            Model.Set(Field("BtnBetDownEnable"), Cash.BetIndex > 0);
        }

        protected void UpdateButtonMainAvailable()
        {
            // The main button is enabled when the real balance covers the bet, equality included:
            // a balance of 500 with a bet of 500 enables it.
            SetActiveButtonMain(Cash.BalanceReal >= Cash.Bet);
        }

        protected void CheckButtonsAvailable()
        {
            UpdateBetButtonsAvailable();
            UpdateButtonMainAvailable();
        }

        public void SetActiveButtonMain(bool active)
        {
            Model.Set(Field("BtnMainEnable"), active);
        }
    }
}
