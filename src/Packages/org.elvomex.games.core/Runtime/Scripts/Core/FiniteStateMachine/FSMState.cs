using System;
using System.Collections.Generic;
using org.ElvoMex.Core.Model;

namespace org.ElvoMex.Core.FiniteStateMachine
{
    // A state of an FSM: its enter/exit actions, its timers and its event handlers are active
    // only while it is the FSM's current state; the timers start again on every enter.
    public abstract class FSMState
    {
        private readonly List<Action> _enter = new List<Action>();
        private readonly List<Action> _exit = new List<Action>();
        private readonly List<Action<TimerCollection>> _timers = new List<Action<TimerCollection>>();
        private readonly EventManager _events = new EventManager();
        private TimerCollection _visitTimers = new TimerCollection();

        public virtual string StateName => GetType().Name;

        public FSM Parent { get; internal set; }

        protected virtual DynamicModel Model => Settings.Model;

        protected DynamicModel GlobalModel => Settings.GlobalModel;

        protected void AddEnter(Action action) => _enter.Add(action);

        protected void AddExit(Action action) => _exit.Add(action);

        // As TimerCollection: a negative delay waits one interval before the first call.
        protected void AddLoop(Action action, float interval = 1, float delay = -1)
        {
            _timers.Add(timers => timers.AddLoop(action, interval, delay, ""));
        }

        protected void AddOne(Action action, float delay)
        {
            _timers.Add(timers => timers.AddOne(action, delay, ""));
        }

        protected void Bind(string eventName, Action method) => _events.Bind(eventName, method);

        protected void Bind<A>(string eventName, DEventMethod<A> method) => _events.Bind(eventName, method);

        protected void Bind<A, B>(string eventName, DEventMethod<A, B> method) => _events.Bind(eventName, method);

        internal void Enter()
        {
            _visitTimers = new TimerCollection();
            foreach (var add in _timers)
                add(_visitTimers);
            foreach (var action in _enter.ToArray())
                action();
        }

        internal void Exit()
        {
            // A timer that changes the state stops the rest of this visit's timers.
            _visitTimers.Clear();
            foreach (var action in _exit.ToArray())
                action();
        }

        internal void DoUpdate(float deltaTime) => _visitTimers.Update(deltaTime);

        internal void Invoke(string eventName, object[] args) => _events.Invoke(eventName, args);
    }
}
