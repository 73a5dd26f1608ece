/*
 * Balance offset kinds numbered 1–4 and 11–12. No member is 0.
 */
namespace SolreTec.Piggy.Data {
    public enum EPiggyBalanceOffset {
        WaitBet = 1,
        TakeBetWin = 2,
        TakeBonusWheel = 3,
        TakeBreakWin = 4,

        CjpWin = 11,
        LuckyBet = 12
    }
}
