using SolreTec.Common.SingleGames;

namespace SolreTec.Plinko.FsmMain
{
    // The game runs: each player drops balls from the player's own FSM.
    public class SPlinkoReady : AMainState
    {
        public override string StateName => "Ready";
    }
}
