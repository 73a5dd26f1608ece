/*
 * Holds a total win together with a list of per-place player wins.
 */
using System.Collections.Generic;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwCjp
    {
        public long TotalWin { get; set; }

        public List<MwCjpPlayer> Players { get; set; }
    }
}
