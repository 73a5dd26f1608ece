using System.Collections.Generic;

namespace org.ElvoMex.Core.FiniteStateMachine
{
    // Named states, one of them current: events and updates go to the current state.
    public class FSM
    {
        private readonly Dictionary<string, FSMState> _states = new Dictionary<string, FSMState>();
        private FSMState _current;
        private string _currentName;
        private bool _changing;
        private string _pendingName;
        private bool _pendingReenter;

        public string Name { get; set; }

        public string CurrentStateName => _currentName;

        // Without a name the state goes by its StateName.
        public void Add(FSMState state, string name = "")
        {
            _states.Add(string.IsNullOrEmpty(name) ? state.StateName : name, state);
            state.Parent = this;
        }

        // Puts the state in place of the one with the same StateName.
        public void Replace(FSMState state)
        {
            _states[state.StateName] = state;
            state.Parent = this;
        }

        public bool ContainsState(string stateName) => _states.ContainsKey(stateName);

        public void Start(string stateName) => Change(stateName);

        // Runs the exit actions of the current state, then the enter actions of the new one;
        // the current state is entered again unless reenter is false. A change asked for
        // while a state is entering or exiting follows when that is done.
        public void Change(string stateName, bool reenter = true)
        {
            if (!_states.ContainsKey(stateName))
            {
                Log.Error($"FSM {Name}: no state {stateName}");
                return;
            }
            _pendingName = stateName;
            _pendingReenter = reenter;
            if (_changing)
                return;
            _changing = true;
            try
            {
                while (_pendingName != null)
                {
                    var name = _pendingName;
                    _pendingName = null;
                    if (name == _currentName && !_pendingReenter)
                        continue;
                    _current?.Exit();
                    _current = _states[name];
                    _currentName = name;
                    _current.Enter();
                }
            }
            finally
            {
                _changing = false;
                _pendingName = null;
            }
        }

        public void DoUpdate(float deltaTime) => _current?.DoUpdate(deltaTime);

        public void Invoke(string eventName, params object[] args) => _current?.Invoke(eventName, args);
    }
}
