namespace org.ElvoMex.Core.Path
{
    // What a step of a CPath returns after each call.
    public enum Status
    {
        // Not done: the step is called again on the next update.
        Continue,
        // Done at this moment: the next step starts now, with no time of this update left.
        Now,
        // Done without taking time: the next step gets all the time this step was given.
        Immediately
    }
}
