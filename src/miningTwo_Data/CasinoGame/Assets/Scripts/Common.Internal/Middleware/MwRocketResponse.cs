/*
 * Rocket reply part: module, state, a single bet, arrays of current bets, history values and round
 * bets, plus cancelled and taken bet records.
 */
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwRocketResponse
    {
        public PModule GameModule { get; set; }

        public MwGameState GameState { get; set; }

        public MwBet Bet { get; set; }

        public MwBet[] CurrentBets { get; set; }

        public MwCancelBet CanceledBet { get; set; }

        public MwTakeBet TakenBet { get; set; }

        public long[] History { get; set; }

        public MwRoundBet[] RoundBets { get; set; }
    }
}
