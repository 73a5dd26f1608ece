/*
 * Lets subclasses register actions, usually from their constructors, for Awake, Start, OnEnable,
 * OnDisable and OnDestroy instead of overriding those messages. Each frame, Update advances the
 * component's timers, the Path property's path, the pooled paths from CreateNewPath and the added
 * update actions, all with the same deltaTime. Model and Fsm go through Settings unless a subclass
 * overrides them.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace org.ElvoMex.Core
{
    // Base of the components: Unity's messages run the actions added for them, Update runs the
    // timers and paths, and the scene's model and FSM are at hand.
    public class MonoBehaviourTool : MonoBehaviour
    {
        private readonly List<Action> _awake = new List<Action>();
        private readonly List<Action> _start = new List<Action>();
        private readonly List<Action> _enable = new List<Action>();
        private readonly List<Action> _disable = new List<Action>();
        private readonly List<Action> _destroy = new List<Action>();
        private readonly List<Action<float>> _update = new List<Action<float>>();
        private readonly TimerCollection _timerCollection = new TimerCollection();
        private readonly PathCollection _pathCollection = new PathCollection();
        /// <summary>
        /// Each component starts with an empty path of its own, which runs on the next Update once
        /// steps are added. Setting Path to null stops updating it.
        /// </summary>
        private CPath _path = CPath.Create();

        public CPath Path
        {
            get => _path;
            set => _path = value;
        }

        // The scene's model and FSM; a scene main sets them.
        protected virtual DynamicModel Model
        {
            get => Settings.Model;
            set => Settings.Model = value;
        }

        protected DynamicModel GlobalModel => Settings.GlobalModel;

        protected virtual FSM Fsm
        {
            get => Settings.Fsm;
            set => Settings.Fsm = value;
        }

        /// <summary>
        /// Actions run in the order they were added. Registering them in the constructor puts them
        /// in place before Unity sends Awake.
        /// </summary>
        protected void AddAwake(params Action[] actions) => _awake.AddRange(actions);

        protected void AddStart(params Action[] actions) => _start.AddRange(actions);

        protected void AddEnable(params Action[] actions) => _enable.AddRange(actions);

        protected void AddDisable(params Action[] actions) => _disable.AddRange(actions);

        protected void AddDestroy(params Action[] actions) => _destroy.AddRange(actions);

        /// <summary>
        /// Wraps the parameterless action so that both overloads share one list, which receives
        /// deltaTime.
        /// </summary>
        protected void AddUpdate(Action action) => _update.Add(_ => action());

        protected void AddUpdate(Action<float> action) => _update.Add(action);

        protected void AddLoop(Action action, float interval = 1, float delay = -1, string name = "")
        {
            _timerCollection.AddLoop(action, interval, delay, name);
        }

        protected void AddOne(Action action, float delay = 1, string name = "")
        {
            _timerCollection.AddOne(action, delay, name);
        }

        protected CPath CreateNewPath(bool loop = false) => _pathCollection.GetFreePath(loop);

        // An event for the FSM's current state.
        protected void Invoke(string eventName, params object[] args) => Fsm?.Invoke(eventName, args);

        /// <summary>
        /// An override that does not call base skips the actions registered for that message.
        /// </summary>
        protected virtual void Awake() => Run(_awake);

        protected virtual void Start() => Run(_start);

        protected virtual void OnEnable() => Run(_enable);

        protected virtual void OnDisable() => Run(_disable);

        protected virtual void OnDestroy() => Run(_destroy);

        protected virtual void Update()
        {
            // Timers run first, then paths, then the added update actions, and all of them see the
            // same deltaTime. The copy of the list lets an action add update actions, which first
            // run on the next frame.
            var deltaTime = Time.deltaTime;
            _timerCollection.Update(deltaTime);
            _path?.DoUpdate(deltaTime);
            _pathCollection.UpdatePaths(deltaTime);
            foreach (var action in _update.ToArray())
                action(deltaTime);
        }

        private static void Run(List<Action> actions)
        {
            // Runs a copy of the list so that an action can register more actions for the same
            // message without breaking the loop. Those new actions run only the next time that
            // message is sent.
            foreach (var action in actions.ToArray())
                action();
        }
    }
}
