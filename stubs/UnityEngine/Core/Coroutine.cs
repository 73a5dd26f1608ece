// Stand-in for Unity's coroutines and yield instructions: a coroutine runs to its first yield when
// started, then resumes on the frame loop when what it waits for is done (null: the next frame;
// WaitForSeconds: scaled time; WaitUntil; a nested IEnumerator runs inside it; a Coroutine or an
// AsyncOperation: when done).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds) => Seconds = seconds;

        internal float Seconds { get; }
    }

    /// <summary>
    /// Yielding this has no case of its own in Ready below, so the coroutine resumes at the next
    /// frame's coroutine pass. Unity instead resumes it at the end of the same frame, after
    /// rendering.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitUntil(Func<bool> predicate) => _predicate = predicate;

        public override bool keepWaiting => !_predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        private volatile bool _isDone;

        public bool isDone
        {
            get => _isDone;
            protected internal set => _isDone = value;
        }

        /// <summary>
        /// Only 0 or 1 here, unlike Unity, which reports intermediate values while the operation
        /// runs.
        /// </summary>
        public float progress => _isDone ? 1f : 0f;
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private readonly MonoBehaviour _owner;
        private object _waitingFor;
        private float _resumeAt;
        private int _startFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            Routine = routine;
            _stack.Push(routine);
        }

        internal IEnumerator Routine { get; }

        internal bool Done { get; set; }

        internal static void Tick(MonoBehaviour behaviour)
        {
            foreach (var coroutine in behaviour.Coroutines.ToArray())
            {
                if (!coroutine.Done && coroutine.Ready())
                    coroutine.Advance();
                if (coroutine.Done)
                    behaviour.Coroutines.Remove(coroutine);
            }
        }

        private bool Ready()
        {
            switch (_waitingFor)
            {
                case WaitForSeconds _:
                    return Time.time >= _resumeAt;
                case Coroutine nested:
                    return nested.Done;
                case AsyncOperation operation:
                    return operation.isDone;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                default:
                    return Time.frameCount > _startFrame;
            }
        }

        internal void Advance()
        {
            _startFrame = Time.frameCount;
            while (!Done && _stack.Count > 0)
            {
                var top = _stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Done = true;
                    return;
                }
                if (!moved)
                {
                    _stack.Pop();
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    _stack.Push(nested);
                    continue;
                }
                _waitingFor = current;
                if (current is WaitForSeconds wait)
                    _resumeAt = Time.time + wait.Seconds;
                if (current is CustomYieldInstruction custom && !custom.keepWaiting)
                    continue;
                return;
            }
            Done = true;
        }
    }

    public static class Time
    {
        private static readonly System.Diagnostics.Stopwatch _clock = System.Diagnostics.Stopwatch.StartNew();

        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup => (float)_clock.Elapsed.TotalSeconds;

        internal static void Advance(float delta)
        {
            frameCount++;
            unscaledDeltaTime = delta;
            unscaledTime += delta;
            // Not clamped in this stub, unlike Unity, which caps deltaTime at
            // Time.maximumDeltaTime; a one-second delta here gives a one-second deltaTime.
            deltaTime = delta * timeScale;
            time += deltaTime;
        }
    }
}
