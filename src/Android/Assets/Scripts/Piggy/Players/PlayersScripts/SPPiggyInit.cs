/*
 * Initial state for one player, which waits for the server game state and for applied info before
 * moving on. Entry loads the player's game stats, or starts new ones, and stores fresh ping
 * handlers for placing bets, taking bets and taking the bank break; the status is set to Empty
 * shortly after. OnStateChecker runs once soon after entry and then repeatedly, sending a playing
 * game to Play and a won one to RequestTakeBankBreak.
 */
using SolreTec.GameStats;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;

namespace SolreTec.Piggy.Players
{
    public class SPPiggyInit : ASPPiggyBase
    {
        public override string StateName => "Init";

        public SPPiggyInit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddOne(SetStatus, 0.05f);
            AddOne(OnStateChecker, 0.1f);
            AddLoop(OnStateChecker, 1, 1);
            AddExit(Exit);
        }

        private void EnterThis()
        {
            Stats.Stats = Model.Get<GameStats.GameStats>(Field("GameStats"), new GameStats.GameStats());
            Model.Set("PlaceBetPingHandler", new PingHandler());
            Model.Set("TakeBetPingHandler", new PingHandler());
            Model.Set("TakeBankBreakPingHandler", new PingHandler());
        }

        private void SetStatus()
        {
            Piggy.Status = Base.EPiggyPlayerStateType.Empty;
        }

        public void OnStateChecker()
        {
            if (Piggy.State == null)
                return;
            switch (Piggy.State.Status)
            {
                case PEventGameState.Play:
                    SetPlayState();
                    break;
                case PEventGameState.Win:
                    SetWinState();
                    break;
            }
        }
        
        protected override void SetPlayState()
        {
            // Until InfoApplied is true no transition happens, and the loop tries again later.
            if(Model.GetBool("InfoApplied"))
                Parent.Change("Play");
        }

        protected override void SetWinState()
        {
            if(Model.GetBool("InfoApplied"))
                Parent.Change("RequestTakeBankBreak");
        }

        private void Exit()
        {
            // Leaving selects the first bet and clears any bet and balance offset left over from
            // before.
            BetControl.SetFirstBet();
            Piggy.PiggyBet = null;
            Cash.BalanceOffsetStorage.ResetPlace(PlayerIndex);
        }
    }
}
