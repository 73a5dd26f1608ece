/*
 * Eight player states with implicit values, Empty 0 through WaitWin 7.
 */
namespace SolreTec.Piggy.Base {
    public enum EPiggyPlayerStateType {
        Empty,
        Play,
        Win,
        WinInfo,
        Lose,
        Jp,
        FreeSpin,
        WaitWin
    }
}
