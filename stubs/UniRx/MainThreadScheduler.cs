// Stand-in for UniRx's main-thread scheduler: an IScheduler whose work runs on the frame loop
// (UnityEngine.EngineLoop.Frame), timed by a real clock as UniRx's default one is, so that
// timeouts hold whatever the frame rate. Work without a delay runs at the next frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using UnityEngine;

namespace UniRx
{
    internal sealed class MainThreadScheduler : IScheduler
    {
        internal static readonly MainThreadScheduler Instance = new MainThreadScheduler();

        private readonly object _gate = new object();
        private readonly List<Item> _items = new List<Item>();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly DateTimeOffset _start = DateTimeOffset.UtcNow;
        private long _order;

        private MainThreadScheduler() => EngineLoop.Frame += RunDue;

        public DateTimeOffset Now => _start + _clock.Elapsed;

        public IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action)
        {
            return Schedule(state, TimeSpan.Zero, action);
        }

        public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            return Schedule(state, dueTime - Now, action);
        }

        public IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            var item = new Item
            {
                Immediate = dueTime <= TimeSpan.Zero,
                Due = _clock.Elapsed + dueTime,
                Run = () => action(this, state)
            };
            lock (_gate)
            {
                item.Order = _order++;
                _items.Add(item);
            }
            return item.Disposable;
        }

        // Runs, in order, the work due when the frame began, and the work without a delay that
        // this work schedules in turn (so a queue drained one item at a time empties in a frame).
        private void RunDue()
        {
            var now = _clock.Elapsed;
            while (true)
            {
                Item next = null;
                lock (_gate)
                {
                    foreach (var item in _items)
                    {
                        if ((item.Immediate || item.Due <= now) && (next == null || item.Due < next.Due || (item.Due == next.Due && item.Order < next.Order)))
                            next = item;
                    }
                    if (next == null)
                        return;
                    _items.Remove(next);
                }
                if (next.Disposable.IsDisposed)
                    continue;
                try
                {
                    next.Disposable.Disposable = next.Run();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
        }

        private sealed class Item
        {
            public readonly SingleAssignmentDisposable Disposable = new SingleAssignmentDisposable();

            public bool Immediate;

            public TimeSpan Due;

            public long Order;

            public Func<IDisposable> Run;
        }
    }
}
