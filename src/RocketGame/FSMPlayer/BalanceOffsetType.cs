using SolreTec.RocketGame.PilotCommon.Data;

namespace RocketGame.FsmPlayer
{
    public static class BalanceOffsetType
    {
        // The offset a lucky bet puts on the balance; ASPRocketBase resets it as ERocketBalanceOffset.LuckyBet.
        public const int Lucky = (int)ERocketBalanceOffset.LuckyBet;
    }
}
