namespace SolreTec.Common.GameComponents.Stats
{
    // What an "OnLogEvent" entry records for a player.
    public enum BetStatus
    {
        CashIn,
        CashOut,
        Jackpot,
        GlobalJackpot,
        FinalBonus
    }
}
