/*
 * Extends the stats context's log messages with rocket details: the pilot bet id, the round
 * state's ids and status, the player's status and the FSM's current state name.
 */
using SolreTec.Common.SingleGames;
using SolreTec.RocketGame;
using org.ElvoMex.Common.Util;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.FiniteStateMachine;

namespace RocketGame.FsmPlayer
{
    public class PlayerContextStatsRocket : PlayerContextStats
    {
        private PlayerContextRocket _rocket;
        private FSM _fsm;

        public PlayerContextStatsRocket(int playerIndex, DynamicModel model, PlayerContextCash contextCash, PlayerContextRocket rocket, FSM fsm) : base(playerIndex, model, contextCash)
        {
            _rocket = rocket;
            _fsm = fsm;
        }

        /// <summary>
        /// Null-conditional access leaves a missing bet or state value empty in the message instead
        /// of throwing.
        /// </summary>
        protected override string GetLogMsg(string message) =>
            $"{base.GetLogMsg(message)}[BetId={_rocket.PilotBet?.BetId}][StateId={_rocket.State?.Id}][StateUniqId={_rocket.State?.UniqueId}][State.Status={_rocket.State?.Status}][PlayerStatus={_rocket.Status}][PlayerState={_fsm.CurrentStateName}]";
    }
}
