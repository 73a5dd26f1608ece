/*
 * Auto-take state. While it is active, balance updates are blocked unless balance offset mode is
 * on. Every 0.05 s it looks for this player's current bet among the pilot bets. Once the round has
 * left Bet and that bet shows a win above zero, it records stats, adopts the bet and moves to
 * Take. If nothing arrives within 5 s, it leaves for Wait or Ready depending on the round status.
 */
using System.Linq;
using JetBrains.Annotations;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto;
using ZalmeNo.Internal.Proto.Stellar;

namespace RocketGame.FsmPlayer
{
    public class SPRocketTakeAuto : ASPRocketBase
    {
        public override string StateName => "TakeAuto";

        public SPRocketTakeAuto(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddExit(Exit);

            AddLoop(CheckPilotBet, .05f);
            AddOne(AutoExit, 5f);
        }

        public void Enter()
        {
            if (!SolreTec.CommonUtils.BalanceOffsetMode)
            {
                Cash.BalanceUpdateBlock = true;
            }
            Model.EventManager.Invoke("OnForceUpdateGame");
        }

        /// <summary>
        /// Undoes the block set by Enter under the same mode check. Take also clears the block on
        /// its own entry.
        /// </summary>
        private void Exit()
        {
            if (!SolreTec.CommonUtils.BalanceOffsetMode )
            {
                Cash.BalanceUpdateBlock = false;
            }
        }

        private void CheckPilotBet()
        {
            // Matches on both place and PilotBet's BetId, so bets from other places or other ids
            // are ignored.
            var bet = Rocket.CurrentPilotBets.FirstOrDefault(b => b.Place == PlayerIndex && Rocket.PilotBet.BetId == b.BetId);
            if (bet != null && Rocket.State.Status != PEventGameState.Bet && bet.Win > 0)
            {
                Stats.PlayerLogInfo($"TakeBetAuto: {bet}");
                Stats.Stats.AddStat("TakeBetSuccess", 1);
                Stats.Stats.AddStat("TakeBetAuto", 1);
                Stats.Stats.AddStat("TakeBetWin", bet.Win);
                ApplyPlayerBet(bet);
            }
        }

        protected virtual void ApplyPlayerBet(MwBet bet)
        {
            Rocket.PilotBet = bet;
            if (SolreTec.CommonUtils.BalanceOffsetMode)
            {
                // In offset mode the win amount is subtracted from this player's balance offset.
                Cash.BalanceOffsetStorage.ChangeBalanceOffset(4, -bet.Win, PlayerIndex);
            }

            Parent.Change("Take");
        }

        private void AutoExit()
        {
            Parent.Change(ReturnStateAfterTake());
        }

        /// <summary>
        /// Play means a new round is running, so the player goes to Wait. Any other status returns
        /// to Ready.
        /// </summary>
        protected string ReturnStateAfterTake()
        {
            if (Rocket.State.Status == PEventGameState.Play) return "Wait";
            return "Ready";
        }

        protected override void SetBetState()
        {
            Parent.Change("Ready");
        }
    }
}
