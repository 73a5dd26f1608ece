/*
 * Ready state for one player who has not placed a bet yet. On entry it clears the round data. It
 * then either starts an auto play bet or sets the Ready status, and finally replays a key stored
 * in the model if a bet attempt failed. While in this state, button input starts a bet or changes
 * the bet index. Every 0.2 s two loops run: one retries auto play, and one looks for a bet that
 * already exists for this player while the round is in Play. The OnPlayerBetRefresh event runs the
 * same search. A found bet moves the machine straight to the state that matches the round.
 */
using System;
using JetBrains.Annotations;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using Stats;
using SolreTec.Common;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Middleware;
using SolreTec.RocketGame.AutoSettings;
using ZalmeNo.Internal.Proto;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace RocketGame.FsmPlayer
{
    public class SPRocketReady : ASPRocketBase
    {
        /// <summary>
        /// StartBet sets this flag before its balance check. It is cleared when the bet goes ahead,
        /// when a found bet is adopted, or when the state leaves for Wait. ApplyTransparentKey
        /// replays a stored key only while the flag is still set, and then always clears it.
        /// </summary>
        private bool _needCheckTransparentKey;
        public override string StateName => "Ready";

        /// <summary>
        /// Time of the last accepted click. OnDeviceEvent drops any click that comes within
        /// BetChangeDelayMls of it.
        /// </summary>
        private DateTime _lastClick = DateTime.Now;


        public SPRocketReady(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddLoop(CheckAndAutoPlay, .2f);
            AddLoop(CheckBet, .2f);

            Bind("OnPlayerBetRefresh", OnPlayerBetRefresh);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
        }

        /// <summary>
        /// Debounce window in milliseconds. With 300, a click 200 ms after the last accepted one is
        /// ignored and does not move the window.
        /// </summary>
        protected virtual int BetChangeDelayMls => 300;

        /// <summary>
        /// Per-player round data is reset first, so the bet checks that follow start from an empty
        /// PilotBet and a zero PlayBet.
        /// </summary>
        protected virtual void Enter()
        {
            Cash.BalanceOffsetStorage.ResetPlace(PlayerIndex);
            Rocket.PilotBet = null;
            Model.Set(Field("PlayBet"), 0L);

            if (!SetAutoPlay())
            {
                SetReadyState();
            }

            // Runs last, so a stored key is replayed on entry only if SetAutoPlay has just started
            // a bet that failed the balance check.
            ApplyTransparentKey();
        }

        protected virtual void SetReadyState()
        {
            Rocket.Status = EPilotPlayerStateType.Ready;
            BetControl.CheckBetDegradation();
        }

        protected void ApplyTransparentKey()
        {
            // The key is read and cleared in one step, so each stored key is handled at most once.
            var key = Model.Get(Stats.Field("TransparentKey"), ECustomInputCode.None);
            Model.Set(Stats.Field("TransparentKey"), ECustomInputCode.None);
            if (key != ECustomInputCode.None && _needCheckTransparentKey)
            {
                OnDeviceEvent(key, false);
            }

            _needCheckTransparentKey = false;
        }

        public void CheckBet()
        {
            // The loop searches only while the round is in Play. In other statuses it relies on
            // the OnPlayerBetRefresh event.
            if (Rocket.State.Status != PEventGameState.Play) return;

            OnPlayerBetRefresh();
        }

        public void OnPlayerBetRefresh()
        {
            // A bet found for this player while in Ready is logged and counted as mishandled. It
            // is then adopted as PilotBet, and the machine jumps to the state matching the round
            // status.
            if (TryFindPlayerBet(out var bet))
            {
                Stats.Stats.AddStat("BetIncorrectlyHandleStateReady", 1);
                Stats.PlayerLogWarn($"FOUND INCORRECTLY HANDLE BET in READY state: {bet}");
                Rocket.PilotBet = bet;
                _needCheckTransparentKey = false;
                switch (Rocket.State.Status)
                {
                    case PEventGameState.Bet: Parent.Change("Bet"); return;
                    case PEventGameState.Play: Parent.Change("Play"); return;
                    // Bonus keeps the player in Ready.
                    case PEventGameState.Bonus: return;
                    case PEventGameState.Win:
                    case PEventGameState.Lose:
                        // Once the round has ended, the bet's own status decides the move: Win
                        // goes to Take, Lose goes to Lose, and any other status stays here.
                        switch (bet.Status)
                        {
                            case MwBetStatus.Win:
                                Parent.Change("Take");
                                return;
                            case MwBetStatus.Lose:
                                Parent.Change("Lose");
                                return;
                        }

                        return;
                    default: return;
                }
            }
        }

        public void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            // Only events with value false act. True events return before touching input or the
            // click timer.
            if (value) return;
            Input.ApplyAnyInput();
            // DoubleButton skips the debounce but has no action in the switch below.
            if (key != ECustomInputCode.DoubleButton)
            {
                if ((DateTime.Now - _lastClick).TotalMilliseconds < BetChangeDelayMls) return;
                _lastClick = DateTime.Now;
            }

            switch (key)
            {
                case ECustomInputCode.FirstButton:
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");

                    StartBet();
                    break;
                case ECustomInputCode.DoubleButton:
                    break;
                case ECustomInputCode.SecondButton:
                    ChangeBetIndex(true);
                    break;
                case ECustomInputCode.ScrollMoveDown:
                    ChangeBetIndex(false);
                    break;
                case ECustomInputCode.ScrollMoveUp:
                    ChangeBetIndex(true);
                    break;
            }
        }

        /// <summary>
        /// Moves the bet index by one step. The sound and bet animation events fire before the
        /// change.
        /// </summary>
        protected virtual void ChangeBetIndex(bool isUp)
        {
            Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
            Model.EventManager.Invoke(SolreTec.CommonUtils.Field(PlayerIndex, "OnBetAnim"));

            Cash.BetIndex += isUp ? 1 : -1;
        }

        /// <summary>
        /// Both overrides send the player to Wait and drop any pending key replay.
        /// </summary>
        protected override void SetLoseState()
        {
            _needCheckTransparentKey = false;
            Parent.Change("Wait");
        }

        protected override void SetPlayState()
        {
            _needCheckTransparentKey = false;
            Parent.Change("Wait");
        }

        /// <summary>
        /// The flag is set first so that a failed balance check leaves a key to replay. On success
        /// the flag is cleared and the state moves to BetWait.
        /// </summary>
        protected virtual void StartBet()
        {
            _needCheckTransparentKey = true;
            if (!CheckAvailableBalance(Cash.Bet, message: "Balance"))
            {
                BetControl.CheckBetDegradation();
                return;
            }

            _needCheckTransparentKey = false;
            Parent.Change("BetWait");
        }

        private void CheckAndAutoPlay()
        {
            SetAutoPlay();
        }

        /// <summary>
        /// Returns true only when an auto play session exists, is not complete, and the balance
        /// covers the bet without showing a notice. Otherwise it ends the session. Because the 0.2
        /// s loop also calls this, AutoPlayEnd is raised and AutoPlayData nulled on every tick
        /// without active auto play.
        /// </summary>
        private bool SetAutoPlay()
        {
            if (AutoPlayData != null && !AutoPlayData.IsComplete() &&
                CheckAvailableBalance(Cash.Bet, message: "Balance", showNotice: false))
            {
                StartBet();
                return true;
            }

            Model.EventManager.Invoke(Event("AutoPlayEnd"));
            AutoPlayData = null;
            return false;
        }


    }
}
