/*
 * An animation that can be played, stopped and reset.
 */
namespace org.ElvoMex.Tools.Anims.AnimCore
{
    public interface IAxAnim
    {
        void Play();

        void Stop();

        void ResetThis();
    }
}
