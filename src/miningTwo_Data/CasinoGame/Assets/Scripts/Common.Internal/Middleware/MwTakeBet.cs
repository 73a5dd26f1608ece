/*
 * Rocket take record, by bet id and place, with Tick, StateKf and Value.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public class MwTakeBet
    {
        public long BetId { get; set; }

        public int Place { get; set; }

        public long Tick { get; set; }

        public long StateKf { get; set; }

        public long Value { get; set; }
    }
}
