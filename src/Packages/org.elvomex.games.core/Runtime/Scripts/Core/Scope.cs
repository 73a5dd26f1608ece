namespace org.ElvoMex.Core
{
    // Where a Binder finds its model and FSM: the scene's, or the ones kept across scenes.
    public enum Scope
    {
        Local,
        Global
    }
}
