/*
 * Identifies a bet to cancel by its id and its place.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public class MwCancelBet
    {
        public long BetId { get; set; }

        public int Place { get; set; }
    }
}
