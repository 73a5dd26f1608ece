/*
 * One entry of MwPlinkoResponse.TopWins: a Guid, a value and a creation time.
 */
using System;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwPlinkoTopWinData
    {
        public Guid Guid { get; set; }

        public long Value { get; set; }

        // Unix time, seconds.
        public long CreatedAt { get; set; }
    }
}
