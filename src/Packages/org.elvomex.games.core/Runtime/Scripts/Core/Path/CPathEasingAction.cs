namespace org.ElvoMex.Core.Path
{
    // Receives the eased value on every update of an easing step.
    public delegate void CPathEasingAction(float value);
}
