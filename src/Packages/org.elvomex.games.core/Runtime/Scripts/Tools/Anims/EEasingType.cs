namespace org.ElvoMex.Tools.Anims
{
    // The easings EasingTools.GetEasingFunc turns into EasingPath steps.
    public enum EEasingType
    {
        Linear,
        QuadEaseIn,
        QuadEaseOut,
        QuadEaseInOut,
        CubicEaseIn,
        CubicEaseOut,
        CubicEaseInOut,
        CircEaseIn,
        CircEaseOut,
        CircEaseInOut
    }
}
