using System;
using System.Collections.Generic;

namespace org.ElvoMex.Core
{
    // Actions run once after a delay, or again and again at an interval, as Update is called.
    // A timer added with a name replaces the earlier timer of that name.
    public class TimerCollection
    {
        private readonly List<Timer> _timers = new List<Timer>();

        public void AddOne(Action action, float delay, string name)
        {
            Add(new Timer(action, delay, -1f, name));
        }

        // A negative delay waits one interval before the first call.
        public void AddLoop(Action action, float interval, float delay, string name)
        {
            Add(new Timer(action, delay < 0 ? interval : delay, Math.Max(0f, interval), name));
        }

        public void Clear() => _timers.Clear();

        public void Update(float deltaSeconds)
        {
            foreach (var timer in _timers.ToArray())
            {
                if (!_timers.Contains(timer))
                    continue;

                timer.Left -= deltaSeconds;
                if (timer.Left > 0)
                    continue;

                if (timer.Interval < 0)
                    _timers.Remove(timer);
                else
                    timer.Left = Math.Max(0f, timer.Left + timer.Interval);
                timer.Action();
            }
        }

        private void Add(Timer timer)
        {
            if (!string.IsNullOrEmpty(timer.Name))
                _timers.RemoveAll(t => t.Name == timer.Name);
            _timers.Add(timer);
        }

        private sealed class Timer
        {
            public readonly Action Action;
            public readonly float Interval;
            public readonly string Name;
            public float Left;

            public Timer(Action action, float delay, float interval, string name)
            {
                Action = action;
                Left = delay;
                Interval = interval;
                Name = name;
            }
        }
    }
}
