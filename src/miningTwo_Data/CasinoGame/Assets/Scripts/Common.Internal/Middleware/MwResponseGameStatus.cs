/*
 * Reply outcomes: Unspecified (0) by default, Ok, Event, and eleven Error values, one general and
 * the others by cause.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public enum MwResponseGameStatus
    {
        Unspecified,
        Ok,
        Event,
        Error,
        ErrorAuth,
        ErrorTimeout,
        ErrorInsufficientBalance,
        ErrorMoreOneBet,
        ErrorWrongBet,
        ErrorWrongState,
        ErrorWrongBetState,
        ErrorStateNotReady,
        ErrorTransactionNotFound,
        ErrorBrokenGameStates
    }
}
