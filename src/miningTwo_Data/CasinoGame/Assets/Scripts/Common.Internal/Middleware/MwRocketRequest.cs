/*
 * Rocket request part: Trx and Token, a ping, place, cancel and take bet records, a neighbors
 * count, and six bool flags asking for extra data, all false unless set.
 */
using Google.Protobuf;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwRocketRequest
    {
        public ByteString Trx { get; set; }

        public ByteString Token { get; set; }

        public PPing GamePing { get; set; }

        public MwBet PlaceBet { get; set; }

        public MwCancelBet CancelBet { get; set; }

        public MwTakeBet TakeBet { get; set; }

        public int RequestNeighborsCount { get; set; }

        public bool RequestGameInfo { get; set; }

        public bool RequestState { get; set; }

        public bool RequestJackpotsInfo { get; set; }

        public bool RequestPlayersInfo { get; set; }

        public bool RequestCurrentBets { get; set; }

        public bool RequestHistoryInfo { get; set; }
    }
}
