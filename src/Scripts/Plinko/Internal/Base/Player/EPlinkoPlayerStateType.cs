/*
 * Player states with explicit values 0, 1, 3 and 5. No member has the value 2 or 4.
 */
namespace SolreTec.Plinko.Base {
    public enum EPlinkoPlayerStateType {
        Empty = 0,
        Play = 1,
        WinInfo = 3,
        Jp = 5,
    }
}
