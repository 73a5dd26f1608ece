/*
 * Wait state for a player without a bet in the running round. On entry PlayBet is zeroed and the
 * status is set to Empty. Every 0.3 s, and on OnPlayerBetRefresh, it looks for a bet of this
 * player. If one exists, it logs the bet as mishandled and jumps to Play, Take or Lose according
 * to the bet's status. Input here only changes the bet index; no button starts a bet.
 */
using System;
using JetBrains.Annotations;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Middleware;
using SolreTec.RocketGame.AutoSettings;
using ZalmeNo.Internal.Proto;
using UniRx;

namespace RocketGame.FsmPlayer
{
    public class SPRocketWait : ASPRocketBase
    {
        public override string StateName => "Wait";

        /// <summary>
        /// Timestamp for the fixed 300 ms debounce.
        /// </summary>
        private DateTime _lastClick = DateTime.Now;

        public SPRocketWait(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddLoop(CheckBets, .3f);
            
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
            Bind("OnPlayerBetRefresh", CheckBets);
        }

        protected void EnterThis()
        {
            Model.Set(Field("PlayBet"), 0L);
            Rocket.Status = EPilotPlayerStateType.Empty;
        }

        public void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            // The window is checked before the value. A true event never resets the timer; only an
            // accepted false event does.
            if ((DateTime.Now - _lastClick).TotalMilliseconds < 300) return;
            if (value) return;
            _lastClick = DateTime.Now;

            switch (key)
            {
                case ECustomInputCode.DoubleButton:
                    break;
                // SecondButton and ScrollMoveUp raise the index by one and ScrollMoveDown lowers
                // it, each with the click sound and the bet animation.
                case ECustomInputCode.SecondButton:
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    Model.EventManager.Invoke(SolreTec.CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                    _lastClick = DateTime.Now;
                    Cash.BetIndex += 1;
                    break;
                case ECustomInputCode.ScrollMoveDown:
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    Model.EventManager.Invoke(SolreTec.CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                    Cash.BetIndex -= 1;
                    break;
                case ECustomInputCode.ScrollMoveUp:
                    Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                    Model.EventManager.Invoke(SolreTec.CommonUtils.Field(PlayerIndex, "OnBetAnim"));
                    Cash.BetIndex += 1;
                    break;
            }
        }

        public void OnPlayerBetRefresh(MwBet bet)
        {
            Stats.PlayerLogWarn($"FOUND INCORRECTLY HANDLE BET in Wait state: {bet}");
            Stats.Stats.AddStat("BetIncorrectlyHandleStateWait", 1);
            Rocket.PilotBet = bet;
            // Statuses other than Accept, Win and Lose leave the player in Wait, with PilotBet
            // already set.
            switch (bet.Status)
            {
                case MwBetStatus.Accept: Parent.Change("Play"); return;
                case MwBetStatus.Win: Parent.Change("Take"); return;
                case MwBetStatus.Lose: Parent.Change("Lose"); return;
            }
        }

        protected override void SetBetState()
        {
            Parent.Change("Ready");
        }

        protected void CheckBets()
        {
            if (TryFindPlayerBet(out var bet))
            {
                OnPlayerBetRefresh(bet);
            }
        }
    }
}
