/*
 * Keeps a player in flight while the round runs. Entering counts the round and the stake for
 * autoplay and publishes the bet, then leaves at once if the round is already in the Bet or Win
 * phase. While playing, releasing the first button goes to TakeWait and reaching the auto-grab
 * rate goes to TakeAuto. CheckBets leaves for Take or Wait once the server no longer shows an
 * accepted bet.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using SolreTec.Audio;
using SolreTec.Common;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Middleware;
using SolreTec.FsmPlayer;
using SolreTec.GameStats;
using SolreTec.RocketGame.AutoSettings;
using SolreTec.UI.Circles;
using UnityEngine;

namespace RocketGame.FsmPlayer
{
    public class SPRocketPlay : ASPRocketBase
    {
        public override string StateName => "Play";

        public SPRocketPlay(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddLoop(CheckBets, 0.2f, -1);
            AddLoop(CheckAutoGrab);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
        }

        protected virtual void Enter()
        {
            Rocket.Status = EPilotPlayerStateType.Play;
            AutoPlayData?.AddRound(1);
            AutoPlayData?.AddBet(Rocket.PilotBet?.Bet ?? 0L);
            Model.Set(Field("PlayBet"), Rocket.PilotBet?.Bet ?? 0L);
            // The round may have moved on before this state was entered, so the phase is also
            // checked on entry.
            switch (Rocket.State.Status)
            {
                case ZalmeNo.Internal.Proto.Stellar.PEventGameState.Bet:
                    SetBetState();
                    break;
                case ZalmeNo.Internal.Proto.Stellar.PEventGameState.Win:
                    SetLoseState();
                    break;
            }
        }

        public void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            if (key == ECustomInputCode.FirstButton && !value)
            {
                Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                // A manual take drops the autoplay data if auto-grab was on.
                if (AutoPlayData?.AutoGrabEnabled == true)
                {
                    AutoPlayData = null;
                }
                Parent.Change("TakeWait");
            }
        }

        private void CheckAutoGrab()
        {
            if (AutoPlayData?.AutoGrabEnabled == true)
            {
                // For example, with a rate of 2.0 a multiplier of 2.0 or more sends the player to
                // TakeAuto, and the check runs on every loop until it does.
                if (Rocket.State.KfValue >= AutoPlayData.AutoGrabRate)
                {
                    Debug.LogWarning($"{PlayerIndex}_TakeAuto");
                    Parent.Change("TakeAuto");
                }
            }
        }

        private void CheckBets()
        {
            // Accept means the bet is still in flight. A bet that is not Accept but has a win
            // above 0 is a take the client missed, so it is adopted and the player goes to Take. A
            // missing bet, or one without a win, ends in Wait.
            if (TryFindPlayerBet(out var bet))
            {
                if (bet.Status == MwBetStatus.Accept)
                {
                    return;
                }

                if (bet.Win > 0)
                {
                    Stats.Stats.AddStat("BetIncorrectlyHandleStatePlay");
                    Stats.PlayerLogInfo($"FOUND INCORRECTLY HANDLE BET in Play state: {bet}");
                    Rocket.PilotBet = bet;
                    Parent.Change("Take");
                    return;
                }
            }
            Stats.PlayerLogError($"BET NOT FOUND in Play state, local bet: {Rocket.PilotBet}");
            Parent.Change("Wait");
        }

        protected override void SetLoseState()
        {
            Parent.Change("Lose");
        }

        protected override void SetBetState()
        {
            Parent.Change("Ready");
        }
    }
}
