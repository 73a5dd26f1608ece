/*
 * Kinds of game events, from cash moves and jackpots to restarts, referrer changes and actions.
 */
namespace SolreTec.Common.GameComponents.GameEvent
{
    public enum EGameEventType
    {
        Unspecified,
        CashIn,
        CashOut,
        Jackpot,
        GlobalJackpot,
        CommunityJackpot,
        FinalBonus,
        Restart,
        ReferrerChanged,
        TakeEvent,
        LuckyBet,
        Action
    }
}
