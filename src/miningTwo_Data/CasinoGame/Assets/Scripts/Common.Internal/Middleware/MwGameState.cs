/*
 * Middleware form of a game state. MiddlewareConverter fills only Id, UniqueId and Status, from
 * Piggy answers. TestBotDeviceRocketWeb starts its model with an empty instance and reacts when
 * Status changes.
 */
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwGameState
    {
        public long Id { get; set; }

        public long UniqueId { get; set; }

        public string StateName { get; set; }

        public PEventGameState Status { get; set; }

        public long Tick { get; set; }

        public long KfValue { get; set; }

        public long TickInterval { get; set; }

        public long StartTime { get; set; }

        public long CurrentTime { get; set; }

        public long EndTime { get; set; }

        public bool IsTurbo { get; set; }

        public float MultAccel { get; set; }
    }
}
