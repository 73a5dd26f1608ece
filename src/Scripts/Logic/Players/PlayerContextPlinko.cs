/*
 * Holds two Plinko player contexts. One keeps the player's status and last-bets list in the shared
 * model under the player's fields. The other adds that status and the current state name of the
 * player's FSM to every log line.
 */
using System.Collections.Generic;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using SolreTec.Common.SingleGames;
using SolreTec.Plinko.Base;
using SolreTec.Plinko.Data;

namespace SolreTec.Plinko.Players
{
    public class PlayerContextPlinko : PlayerContext
    {
        public EPlinkoPlayerStateType Status
        {
            // Reads Empty while no status has been set for this player.
            get => Model.Get(Field("Status"), EPlinkoPlayerStateType.Empty);
            set => Model.Set(Field("Status"), value);
        }

        /// <summary>
        /// Makes the player non-reserved and creates the last-bets list only when none is stored
        /// yet.
        /// </summary>
        public PlayerContextPlinko(int playerIndex, DynamicModel model) : base(playerIndex, model, false)
        {
            // The balls and the game events add to the player's last bets; the list outlives the player's FSM.
            if (Model.Get<List<LastBetStatisticalData>>(Field("LastBets")) == null)
            {
                Model.Set(Field("LastBets"), new List<LastBetStatisticalData>());
            }
        }
    }

    public class PlayerContextStatsPlinko : PlayerContextStats
    {
        private readonly PlayerContextPlinko _plinko;
        private readonly FSM _fsm;

        public PlayerContextStatsPlinko(int playerIndex, DynamicModel model, PlayerContextCash contextCash,
            PlayerContextPlinko plinko, FSM fsm)
            : base(playerIndex, model, contextCash, false)
        {
            _plinko = plinko;
            _fsm = fsm;
        }

        protected override string GetLogMsg(string message)
        {
            // Adds the status and state name after the base text with message, real balance and
            // bet.
            return $"{base.GetLogMsg(message)}[PlayerStatus={_plinko.Status}][PlayerState={_fsm.CurrentStateName}]";
        }
    }
}
