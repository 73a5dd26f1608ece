namespace org.ElvoMex.Tools.Anims.DynamicAnim
{
    // An animation whose time and delay are given by the caller.
    public interface IAnimDynamic
    {
        void Play(float time, float delay);

        void Stop(float time, float delay);

        void SetValue(float value);

        void Reset();
    }
}
