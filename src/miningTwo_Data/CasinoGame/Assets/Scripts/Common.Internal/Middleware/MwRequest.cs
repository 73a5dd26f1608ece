/*
 * Top-level request envelope: shared fields such as Trx, Token, module, internal data, place,
 * auth, connection and ping, plus one request part per game (rocket, piggy, plinko, fruit slot,
 * double). SPlinkoInit builds one with only SkipFormats set to true and passes it beside the
 * plinko part. Every other field keeps its default, so PlayersCount stays -1 and the rest are
 * null, zero or false.
 */
using Google.Protobuf;
using SolreTec.Common.Internal.Client;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwRequest
    {
        public ByteString Trx { get; set; }

        public ByteString Token { get; set; }

        public PModule Module { get; set; }

        public GameInternalData InternalData { get; set; }

        // -1: the players count is not sent.
        public int PlayersCount { get; set; } = -1;

        public int PlaceId { get; set; }

        public long Referrer { get; set; }

        public bool SkipFormats { get; set; }

        public PAuth Auth { get; set; }

        public PConnection Connection { get; set; }

        public PConnectionReport ConnectionReport { get; set; }

        public PPing Ping { get; set; }

        public PDeviceNames Names { get; set; }

        public MwRocketRequest RequestRocket { get; set; }

        public MwPiggyRequest RequestPiggy { get; set; }

        public MwPlinkoRequest RequestPlinko { get; set; }

        public PInstantFruitSlotGameRequest RequestFruitSlot { get; set; }

        public PDoubleGameRequest RequestDouble { get; set; }
    }
}
