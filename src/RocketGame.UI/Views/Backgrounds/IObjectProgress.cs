namespace RocketGame.Bg
{
    // A background object placed by the flight's progress.
    public interface IObjectProgress
    {
        void SetProgress(float globalProgress);
    }
}
