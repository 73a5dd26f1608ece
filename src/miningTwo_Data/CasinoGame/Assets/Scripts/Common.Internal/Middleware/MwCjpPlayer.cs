/*
 * Pairs a place with the win recorded for it.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public class MwCjpPlayer
    {
        public int Place { get; set; }

        public long Win { get; set; }
    }
}
