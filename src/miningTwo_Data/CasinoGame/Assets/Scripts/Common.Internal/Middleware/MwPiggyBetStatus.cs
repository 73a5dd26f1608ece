/*
 * Piggy bet status, where Unspecified (0) is the default value.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public enum MwPiggyBetStatus
    {
        Unspecified,
        NeedTake
    }
}
