using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;

namespace org.ElvoMex.Core
{
    // The scene's model (one from the start, until a scene main sets its own) and FSM, and the
    // model that lives across scenes.
    public static class Settings
    {
        public static DynamicModel Model { get; set; } = new SimpleModel();

        public static DynamicModel GlobalModel { get; set; } = new SimpleModel();

        public static FSM Fsm { get; set; }

        public static void Invoke(string eventName, params object[] args) => Fsm?.Invoke(eventName, args);
    }
}
