/*
 * Plinko request part: a ping, a bet and three bool flags asking for extra data; SPlinkoInit sends
 * it with every field at its default.
 */
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwPlinkoRequest
    {
        public PPing GamePing { get; set; }

        public MwPlinkoBet Bet { get; set; }

        public bool RequestState { get; set; }

        public bool RequestCurrentBets { get; set; }

        public bool RequestJackpotsInfo { get; set; }
    }
}
