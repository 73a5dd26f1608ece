/*
 * Plain data carrier for a single bet in the middleware layer. It holds values only and has no
 * behaviour of its own.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public class MwBet
    {
        public long BetId { get; set; }

        public int Place { get; set; }

        public long Bet { get; set; }

        public long Win { get; set; }

        public long Kf { get; set; }

        public long StateId { get; set; }

        public bool IsLucky { get; set; }

        public MwBetStatus Status { get; set; }
    }
}
