namespace org.ElvoMex.Tools.Anims.AnimCore
{
    // Puts an animation straight at a point of its curve (0..1) without playing it.
    public interface IAxAnimSetValues
    {
        void SetValues(float f);
    }
}
