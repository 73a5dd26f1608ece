namespace RocketGame.Game
{
    // A part of a Rocket player panel that follows the panel's state (ARocketPlayer.SetState).
    public interface IPlayerStateSubscriber
    {
        void SetState(EPilotPlayerStateType state);
    }
}
