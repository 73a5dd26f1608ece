/*
 * Balance offset kinds numbered 1–4. No member is 0, so default(EPlinkoBalanceOffset) has no name.
 */
namespace SolreTec.Plinko.Data {
    public enum EPlinkoBalanceOffset {
        WaitBet = 1,
        CjpWin = 2,
        LuckyBet = 3,
        TakeWin = 4
    }
}
