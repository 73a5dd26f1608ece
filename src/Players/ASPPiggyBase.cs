/*
 * Base for the piggy game's per-player FSM states, giving them typed access to this player's
 * fields in the shared DynamicModel and common input, bet and button-availability handling. The
 * constructor binds handlers to the "OnStateChanged" and "OnBetDefaultChanged" FSM events; the
 * latter matches the name APiggyPlayer forwards. A state change reads Piggy.State, runs the
 * StateChanged hook and then SetPlayState or SetWinState, which subclasses override. Device events
 * update press flags, debounce releases and step the bet index, after which CheckButtonsAvailable
 * rewrites the bet and energy button flags.
 */
using System;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools.Extensions;
using org.ElvoMex.UI;
using org.ElvoMex.UI.Util;

using SolreTec.Common.Device;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Slots;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Utils;
using System.Linq;
using SolreTec.Common.Tools.Indexing;
using ZalmeNo.Internal.Proto.SoldeRia;
using SolreTec.Piggy.Internal;

using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware.Entities;
using SolreTec.Common.Internal.Middleware.Storage;
using ZalmeNo.Internal.Proto.Stellar;

using ZentaVik.Internal.Proto;
using static SolreTec.Common.Internal.Middleware.MwHelper;



namespace SolreTec.Piggy.Players
{
    public abstract class ASPPiggyBase : AStatePlayerBase
    {
        /// <summary>
        /// Time of the last accepted non-BigButton release, used by the 150 ms debounce in
        /// OnDeviceEvent.
        /// </summary>
        private DateTime _lastClick = DateTime.UtcNow;

        public ASPPiggyBase(int playerIndex, org.ElvoMex.Core.Model.DynamicModel model) : base(playerIndex, model)
        {
            Bind("OnStateChanged", OnStateChanged);
            Bind("OnBetDefaultChanged", () => { BetControl.OnBetDefaultChanged(); });
        }

        protected PlayerContextPiggy Piggy
        {
            get => Model.Get<PlayerContextPiggy>(Field("PlayerContextPiggy"));
            set => Model.Set(Field("PlayerContextPiggy"), value);
        }

        protected PiggyGameClientRequester Client
        {
            // Unlike the other properties, this key is not passed through Field, so every player
            // reads the same client entry.
            get => Model.Get<PiggyGameClientRequester>("PiggyGameClient");
        }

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

        protected bool AutoSpin
        {
            get => Model.GetBool(Field("AutoSpinActive"));
            set => Model.Set(Field("AutoSpinActive"), value);
        }

        #region OnHammer

        /// <summary>
        /// Raises this player's "HammerHit" event carrying the win amount.
        /// </summary>
        protected void HammerHitOnResponse(long win)
        {
            Model.EventManager.Invoke(Event("HammerHit"), win);
        }

        #endregion OnHammer

        protected void ResetPlayerPresses()
        {
            // Clears long-press tracking as well as both button flags, so no held button carries
            // into what follows.
            Input.ResetLongPresses();
            LeftButtonPressed = false;
            RightButtonPressed = false;
        }

        public void OnStateChanged()
        {
            MwGameState state = Piggy.State;
            // A missing state is ignored, so neither the hook nor the Play or Win setters run.
            if (state == null)
            {
                return;
            }
            // The hook runs before the status-specific setter; statuses other than Play and Win
            // reach only this hook.
            StateChanged(state);
            switch (state.Status)
            {
                case PEventGameState.Play:
                    SetPlayState();
                    break;

                case PEventGameState.Win:
                    SetWinState();
                    break;

                default:
                    break;
            }
        }

        protected virtual void SetPlayState()
        {

        }

        protected virtual void SetWinState()
        {

        }

        /// <summary>
        /// Вызывается перед сменой состояния. Не использовать для смены состояния!
        /// </summary>
        protected virtual void StateChanged(MwGameState state)
        {

        }

        protected virtual string ReturnActionState()
        {
            // Any status other than Play, including Win, leads to "RequestTakeBankBreak".
            if (Piggy.State.Status == PEventGameState.Play) return "Play";
            return "RequestTakeBankBreak";
        }

        protected virtual string ReturnState()
        {
            // Any status other than Play leads to "EndGame".
            if (Piggy.State.Status == PEventGameState.Play) return "Play";
            return "EndGame";
        }
        #region Helper methods

        /// <summary>
		/// Attempts to find a bet associated with the current player index.
        /// </summary>
		protected bool TryFindPlayerBet(out MwPiggyBetPlace bet)
        {
            // Picks the first bet placed at this player's index that still awaits taking;
            // FirstOrDefault yields null when none matches, so the method returns false.
            bet = Piggy.CurrentPiggyBets.FirstOrDefault(b => b.Place == PlayerIndex && b.Status == MwPiggyBetStatus.NeedTake);
			return bet != null;
		}

		protected MwRequest GetBalanceRequest()
        {
            MwRequest balanceRequest;
            // PlayersCount falls back to 0 when the model has no value; SkipFormats is always set.
            balanceRequest = new MwRequest
            {
                PlayersCount = Model.GetInt("PlayersCount", 0),
                SkipFormats = true
            };
            return balanceRequest;
        }

        #endregion

        #region BetControl

        public void CheckBetDegradation()
        {
            // HideScore is raised only when BetControl reports a degradation.
            if (BetControl.CheckBetDegradation())
            {
                Model.EventManager.Invoke(Event("HideScore"));
            }
        }

        #endregion BetControl

        #region Input

        protected void OnBtn(string btn)
        {
            // Only "AutoSpin" and "MaxBet" are handled; any other name does nothing.
            switch (btn)
            {
                case "AutoSpin":
                    {
                        Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                        AutoSpin = !AutoSpin;
                        break;
                    }

                case "MaxBet":
                    {
                        Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                        Model.EventManager.Invoke(CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                        // Jumps to the last bet: with five bets the index becomes 4, which
                        // UpdateBetButtonsAvailable then reports as max and up disabled.
                        Cash.BetIndex = Cash.BetArray.Length - 1;
                        CheckButtonsAvailable();
                        break;
                    }
            }
        }

        protected void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            // Presses and releases both copy value into the press flags; DoubleButton sets both,
            // other keys leave them unchanged.
            switch (key)
            {
                case ECustomInputCode.FirstButton:
                    {
                        LeftButtonPressed = value;
                        break;
                    }
                case ECustomInputCode.SecondButton:
                    {
                        RightButtonPressed = value;
                        break;
                    }
                case ECustomInputCode.DoubleButton:
                    {
                        LeftButtonPressed = value;
                        RightButtonPressed = value;
                        break;
                    }
            }
            // Everything below runs only on release.
            if (!value)
            {
                // Applied on every release, before the debounce can drop the click.
                Input.ApplyAnyInput();

                if (key != ECustomInputCode.BigButton)
                {
                    // BigButton is exempt. Example: releases at 0 ms and 100 ms on other keys; the
                    // second returns early without updating _lastClick, so a release at 160 ms is
                    // accepted.
                    if ((DateTime.UtcNow - _lastClick).TotalMilliseconds < 150)
                    {
                        return;
                    }
                    _lastClick = DateTime.UtcNow;
                }
                switch (key)
                {
                    case ECustomInputCode.FirstButton:
                        {
                            Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                            OnFirstButtonClick();
                            break;
                        }
                    case ECustomInputCode.BigButton:
                        {
                            OnBigButtonClick();
                            break;
                        }
                    case ECustomInputCode.DoubleButton:
                        {
                            // A DoubleButton release has no action, but it has already consumed
                            // the debounce window.
                            break;
                        }
                    case ECustomInputCode.SecondButton:
                        {
                            Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                            Model.EventManager.Invoke(CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                            // SecondButton and ScrollMoveUp raise the bet index, ScrollMoveDown
                            // lowers it; each then refreshes the button flags.
                            Cash.BetIndex++;
                            CheckButtonsAvailable();
                            break;
                        }
                    case ECustomInputCode.ScrollMoveDown:
                        {
                            Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                            Model.EventManager.Invoke(CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                            Cash.BetIndex--;
                            CheckButtonsAvailable();
                            break;
                        }
                    case ECustomInputCode.ScrollMoveUp:
                        {
                            Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                            Model.EventManager.Invoke(CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                            Cash.BetIndex++;
                            CheckButtonsAvailable();
                            break;
                        }
                }
            }
        }

        protected virtual void OnFirstButtonClick()
        {
        }

        protected virtual void OnBigButtonClick()
        {
        }

        #endregion Input

        #region TablePanel

        protected void UpdateBetButtonsAvailable()
        {
            // Example with five bets: index 4 disables max and up while down stays enabled; index
            // 0 disables only down.
            Model.Set(Field("BtnMaxBetEnable"), Cash.BetIndex < Cash.BetArray.Length - 1);
            Model.Set(Field("BtnBetUpEnable"), Cash.BetIndex < Cash.BetArray.Length - 1);
            Model.Set(Field("BtnBetDownEnable"), Cash.BetIndex > 0);
        }

        protected void UpdateButtonEnergyAvailable()
        {
            // Enabled when the real balance covers the bet: balance 100 with bet 100 enables, 99
            // disables.
            SetActiveButtonEnergy(Cash.BalanceReal >= Cash.Bet);
        }

        protected void CheckButtonsAvailable()
        {
            // Bet flags are refreshed before the energy flag; both derive from Cash, so call this
            // after any bet index change.
            UpdateBetButtonsAvailable();
            UpdateButtonEnergyAvailable();
        }

        public void SetActiveButtonEnergy(bool active)
        {
            Model.Set(Field("BtnEnergyEnable"), active);
        }

        #endregion TablePanel
    }
}
