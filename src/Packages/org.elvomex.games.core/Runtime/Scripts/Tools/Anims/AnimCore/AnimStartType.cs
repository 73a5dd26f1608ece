namespace org.ElvoMex.Tools.Anims.AnimCore
{
    // Which kind of Animator parameter starts an animation.
    public enum AnimStartType
    {
        Trigger,
        Bool
    }
}
