/*
 * Plinko reply part; SPlinkoInit applies GameSettings to the model and stores TopWins there, while
 * the other properties carry module, state and bet.
 */
using System.Collections.Generic;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwPlinkoResponse
    {
        public PModule GameModule { get; set; }

        public MwGameState GameState { get; set; }

        public MwGamePlinkoSettings GameSettings { get; set; }

        public MwPlinkoBet Bet { get; set; }

        public List<MwPlinkoTopWinData> TopWins { get; set; }
    }
}
