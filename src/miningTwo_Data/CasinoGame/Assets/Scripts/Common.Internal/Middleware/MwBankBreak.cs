/*
 * Carries one total win amount for the middleware layer.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public class MwBankBreak
    {
        public long TotalWin { get; set; }
    }
}
