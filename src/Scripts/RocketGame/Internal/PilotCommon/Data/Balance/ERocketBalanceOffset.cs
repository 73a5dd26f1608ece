/*
 * Balance offset kinds: fixed kinds numbered 1–4, then custom kinds at 10, 20 and 30.
 */
namespace SolreTec.RocketGame.PilotCommon.Data {
    public enum ERocketBalanceOffset {
        WaitBet = 1,
        CjpWin = 2,
        LuckyBet = 3,
        TakeWin = 4,
        
        CustomType1 = 10,
        CustomType2 = 20,
        CustomType3 = 30
    }
}
