/*
 * Flat carrier for one game event as MiddlewareConverter builds it. Each event type fills only
 * some fields; a restart, for example, sets just Type. The rest keep their defaults.
 */
using Google.Protobuf;
using SolreTec.Common.GameComponents.GameEvent;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwGameEvent
    {
        public EGameEventType Type { get; set; }

        public int Place { get; set; }

        public long Amount { get; set; }

        // The jackpot id of a jackpot event.
        public long AdditionalId { get; set; }

        public string EventName { get; set; }

        public ByteString Token { get; set; }

        public ulong DeviceId { get; set; }

        public PClient ClientId { get; set; }

        public string ShopName { get; set; }
    }
}
