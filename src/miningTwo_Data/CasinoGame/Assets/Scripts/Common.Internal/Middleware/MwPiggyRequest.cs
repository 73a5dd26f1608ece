using Google.Protobuf;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwPiggyRequest
    {
        public ByteString Trx { get; set; }

        public ByteString Token { get; set; }

        public PPing GamePing { get; set; }

        public MwPiggyBetPlace HitBet { get; set; }

        // The place whose won hit, still open on the server, is taken (SPPiggyRequestHit).
        public MwPiggyBetPlace TakeBet { get; set; }

        // The place whose share of the broken bank is taken (SPPiggyRequestTakeBankBreak).
        public MwPiggyBetPlace TakeBankBreak { get; set; }

        public bool RequestState { get; set; }

        public bool RequestCurrentBets { get; set; }

        public bool RequestJackpotsInfo { get; set; }
    }
}
