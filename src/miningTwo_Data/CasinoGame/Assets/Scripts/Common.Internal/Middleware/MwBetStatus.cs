/*
 * Names the states a middleware bet can report; Unspecified is the default.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public enum MwBetStatus
    {
        Unspecified,
        Accept,
        Cancel,
        Win,
        Lose
    }
}
