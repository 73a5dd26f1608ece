/*
 * Provides per-player model accessors for the piggy game, plus a stats logger that adds piggy
 * details to each log line. PlayerContextPiggy reads and writes status, current bet and star
 * offsets under keys built by Field. State and CurrentPiggyBets instead use fixed keys shared by
 * every player. PlayerContextStatsPiggy holds a PlayerContextPiggy and the player's state machine
 * so it can enrich messages.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.Piggy.Base;

namespace SolreTec.Piggy.Players
{
    public class PlayerContextPiggy : PlayerContext
    {
        [CanBeNull] public MwGameState State => Model.Get<MwGameState>("State");
        public EPiggyPlayerStateType Status
        {
            // Reads as Empty when no status has been stored yet.
            get => Model.Get(Field("Status"), EPiggyPlayerStateType.Empty);
            set => Model.Set(Field("Status"), value);
        }
        public MwPiggyBetPlace PiggyBet
        {
            get => Model.Get<MwPiggyBetPlace>(Field("PiggyBet"));
            set => Model.Set(Field("PiggyBet"), value);
        }
        public List<MwPiggyBetPlace> CurrentPiggyBets
        {
            get => Model.Get("PiggyPlayerBets", new List<MwPiggyBetPlace>());
            set => Model.Set("PiggyPlayerBets", value);
        }

        public Dictionary<int, int> StarsOffset
        {
            // A missing entry yields a fresh empty dictionary that is not stored, so edits to it
            // are lost unless it is assigned back.
            get => Model.Get<Dictionary<int, int>>(Field("StarsOffset")) ?? new Dictionary<int, int>();
            set
            {
                var key = Field("StarsOffset");
                // Reference comparison: passing back the stored dictionary after editing it in
                // place triggers Refresh, while any other dictionary is stored with Set.
                if (Model.Get<Dictionary<int, int>>(key) == value)
                {
                    Model.Refresh(key);
                }
                else
                {
                    Model.Set(key, value);
                }
            }
        }

        public PlayerContextPiggy(int playerIndex, DynamicModel model) : base(playerIndex, model, false)
        {
        }
    }

    public class PlayerContextStatsPiggy : PlayerContextStats
    {
        private readonly PlayerContextPiggy _piggy;
        private readonly org.ElvoMex.Core.FiniteStateMachine.FSM _fsm;

        public PlayerContextStatsPiggy(int playerIndex, DynamicModel model, PlayerContextCash contextCash,
            PlayerContextPiggy piggy, org.ElvoMex.Core.FiniteStateMachine.FSM fsm)
            : base(playerIndex, model, contextCash, false)
        {
            _piggy = piggy;
            _fsm = fsm;
        }

        protected override string GetLogMsg(string message)
        {
            var bet = _piggy.PiggyBet;
            var state = _piggy.State;
            // Null bet or state fields format as empty text, e.g. "[LastBet=][LastBetStatus=]"
            // when no bet is held.
            return string.Format(
                "{0}[LastBet={1}][LastBetStatus={2}][StateId={3}][StateUniqId={4}][State.Status={5}][PlayerStatus={6}][PlayerState={7}]",
                base.GetLogMsg(message),
                bet?.Bet,
                bet?.Status,
                state?.Id,
                state?.UniqueId,
                state?.Status,
                _piggy.Status,
                _fsm.CurrentStateName
            );
        }
    }
}
