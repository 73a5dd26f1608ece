/*
 * Starting state of a player. Entering sets up the stats object and three ping handlers in the
 * model, a short timed call marks the pilot Empty, and OnStateChecker then runs once and in a
 * loop. The state leaves only once the model's InfoApplied flag is true, going to Ready in a Bet
 * phase and to Wait in a Play or Win phase. Leaving selects the first bet and updates the lobby
 * button block.
 */
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.FsmPlayer;
using SolreTec.GameStats;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.SingleGameCommon.Players;
using SolreTec.UI.Circles;
using SolreTec.Audio;

namespace RocketGame.FsmPlayer
{
    public class SPRocketInit : ASPRocketBase
    {
        public override string StateName => "Init";

        public SPRocketInit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddOne(SetStatus, 0.05f);
            AddOne(OnStateChecker, 0.1f);
            AddLoop(OnStateChecker, 1f, 1f);
            AddExit(Exit);
        }

        private void EnterThis()
        {
            // Reuses a GameStats already in the model, or creates a new one.
            Stats.Stats = Model.Get<GameStats>(Field("GameStats"), new GameStats());
            // Adds 10 to the count of rounds without a lucky bet, which SPRocketBetWait grows and
            // records.
            Stats.Stats.AddStat("LuckyBetNoDropRounds", 10);
            Model.Set("PlaceBetPingHandler", new PingHandler());
            Model.Set("CancelBetPingHandler", new PingHandler());
            Model.Set("TakeBetPingHandler", new PingHandler());
        }

        private void SetStatus()
        {
            Rocket.Status = EPilotPlayerStateType.Empty;
        }

        public void OnStateChecker()
        {
            // Nothing happens until a game state is in the model, and any phase other than Bet,
            // Play or Win is ignored.
            var state = Model.Get("State", (MwGameState)null);
            if (state == null)
            {
                return;
            }
            switch (state.Status)
            {
                case PEventGameState.Bet:
                    {
                        SetBetState();
                        break;
                    }
                case PEventGameState.Play:
                    {
                        SetPlayState();
                        break;
                    }
                case PEventGameState.Win:
                    {
                        SetLoseState();
                        break;
                    }
            }
        }

        protected override void SetBetState()
        {
            // Before InfoApplied is set these hooks do nothing, so the checker tries again on its
            // next loop.
            if (Model.GetBool("InfoApplied", false))
            {
                Parent.Change("Ready");
            }
        }

        protected override void SetPlayState()
        {
            if (Model.GetBool("InfoApplied", false))
            {
                Parent.Change("Wait");
            }
        }

        protected override void SetLoseState()
        {
            if (Model.GetBool("InfoApplied", false))
            {
                Parent.Change("Wait");
            }
        }

        private void Exit()
        {
            BetControl.SetFirstBet();
            UpdateLobbyButtonBlock();
        }
    }
}
