using System;
using System.Collections.Generic;

namespace org.ElvoMex.Core.Path
{
    // A sequence of steps run over time by DoUpdate. Adding a step to an idle path starts it;
    // within one update, finished steps hand the time left over to the next ones.
    public class CPath
    {
        public const Status DefaultEndStatus = Status.Now;

        private readonly List<Step> _steps = new List<Step>();
        private int _index;
        private int _stepUpdates;
        private int _version;
        private Action _onStop;
        private bool _onStopOnlyOnStopPath;

        public CPath()
        {
        }

        public CPath(bool loop)
        {
            Loop = loop;
        }

        // A looping path starts its steps again when the last one is done.
        public bool Loop { get; set; }

        public bool IsPlaying => _index < _steps.Count;

        // Seconds the current step has been running.
        public float DeltaF { get; private set; }

        public static CPath Create() => new CPath();

        public static CPath CreateLoop() => new CPath(true);

        public CPath Add(Func<Status> step) => AddStep(new Step(_ => step()));

        public CPath Add(Func<CPath, Status> step) => AddStep(new Step(step));

        public CPath Action(Action action)
        {
            return AddStep(new Step(_ =>
            {
                action();
                return Status.Immediately;
            }));
        }

        // Runs the action; the steps after it start on a later update.
        public CPath ActionFrame(Action action)
        {
            return AddStep(new Step(p =>
            {
                if (p._stepUpdates > 1)
                    return Status.Now;
                action();
                return Status.Continue;
            }));
        }

        public CPath Wait(float seconds)
        {
            var duration = Math.Max(0f, seconds);
            return AddStep(new Step(p => p.DeltaF < duration ? Status.Continue : Status.Now, duration));
        }

        // Ends on a later update than the one it starts in, and not before the given seconds.
        public CPath WaitFrame(float seconds = 0f)
        {
            return AddStep(new Step(p => p._stepUpdates > 1 && p.DeltaF >= seconds ? Status.Now : Status.Continue));
        }

        // The action runs once when the path stops: when its steps are done (unless
        // onlyOnStopPath) or when StopPath is called while it plays.
        public CPath Stop(Action action, bool onlyOnStopPath = false)
        {
            _onStop = action;
            _onStopOnlyOnStopPath = onlyOnStopPath;
            return this;
        }

        public void StopPath()
        {
            var onStop = IsPlaying ? _onStop : null;
            Clear();
            onStop?.Invoke();
        }

        // Drops the steps, the stop action and Loop without calling anything.
        public void Clear()
        {
            _steps.Clear();
            _index = 0;
            _stepUpdates = 0;
            DeltaF = 0;
            Loop = false;
            _onStop = null;
            _onStopOnlyOnStopPath = false;
            _version++;
        }

        public void DoUpdate(float deltaSeconds)
        {
            var time = deltaSeconds;
            var passTime = time;
            while (_index < _steps.Count)
            {
                var step = _steps[_index];
                var version = _version;
                _stepUpdates++;
                DeltaF += time;
                var status = step.Update(this);
                if (version != _version || status == Status.Continue)
                    return;

                if (status == Status.Now)
                    time = step.Duration >= 0 ? Math.Min(time, DeltaF - step.Duration) : 0f;

                _index++;
                _stepUpdates = 0;
                DeltaF = 0;
                if (_index < _steps.Count)
                    continue;

                if (!Loop)
                {
                    var onStop = _onStopOnlyOnStopPath ? null : _onStop;
                    Clear();
                    onStop?.Invoke();
                    return;
                }

                _index = 0;
                // A pass that took no time runs once per update.
                if (time >= passTime)
                    return;
                passTime = time;
            }
        }

        public CPath EasingLinear(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.Linear);

        public CPath EasingQuadEaseIn(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.QuadEaseIn);

        public CPath EasingQuadEaseOut(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.QuadEaseOut);

        public CPath EasingCubicEaseOut(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.CubicEaseOut);

        public CPath EasingCircEaseIn(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.CircEaseIn);

        public CPath EasingSineEaseIn(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.SineEaseIn);

        public CPath EasingSineEaseOut(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.SineEaseOut);

        public CPath EasingSineEaseInOutFixed(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.SineEaseInOutFixed);

        public CPath EasingBounceEaseIn(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.BounceEaseIn);

        public CPath EasingBackEaseOut(float time, float start, float end, CPathEasingAction onStep)
            => Easing(time, start, end, onStep, EasingPath.BackEaseOut);

        // Calls the action on every update with the curve's value between start and end,
        // the last time with end itself.
        internal CPath Easing(float time, float start, float end, CPathEasingAction onStep, Func<float, float> curve)
        {
            var duration = Math.Max(0f, time);
            return AddStep(new Step(p =>
            {
                if (p.DeltaF < duration)
                {
                    onStep(start + (end - start) * curve(p.DeltaF / duration));
                    return Status.Continue;
                }
                onStep(end);
                return Status.Now;
            }, duration));
        }

        private CPath AddStep(Step step)
        {
            _steps.Add(step);
            return this;
        }

        private sealed class Step
        {
            public readonly Func<CPath, Status> Update;

            // Steps of a known length (>= 0) pass the time past their end to the next step.
            public readonly float Duration;

            public Step(Func<CPath, Status> update, float duration = -1f)
            {
                Update = update;
                Duration = duration;
            }
        }
    }
}
