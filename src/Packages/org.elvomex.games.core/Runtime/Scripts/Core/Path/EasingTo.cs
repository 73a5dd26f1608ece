namespace org.ElvoMex.Core.Path
{
    // The easing curves as a value going from `from` to `to` over `time`, at `delta` into it.
    public static class EasingTo
    {
        public static float BackEaseOut(float delta, float from, float to, float time) => from + (to - from) * EasingPath.BackEaseOut(delta / time);
    }
}
