namespace RocketGame
{
    // The state a Rocket player panel shows (PlayerContextRocket.Status, model field P{i}Status).
    // In RocketGame itself: the player states (RocketGame.FsmPlayer) and the views (RocketGame.UI) both name it.
    public enum EPilotPlayerStateType
    {
        Empty,
        Ready,
        WaitPlay,
        Play,
        Win,
        WinInfo,
        WinPoint,
        BetPoint,
        Lose,
        Jp
    }
}
