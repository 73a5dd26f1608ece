// The frame loop of the headless engine stand-in (the Unity player's part): each Step advances
// Time, runs Start, Update, coroutines, Invoke calls, LateUpdate, work posted from other threads,
// deferred Destroy calls and a pending scene load. A host drives it with Step or Run. While a frame
// runs, its thread has a SynchronizationContext whose posts run at the next frame, as Unity's
// UnitySynchronizationContext on the main thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<(Object target, float at)> _destroys = new List<(Object, float)>();
        private static readonly List<(MonoBehaviour target, string method, float at)> _invokes = new List<(MonoBehaviour, string, float)>();
        private static readonly ConcurrentQueue<Action> _posted = new ConcurrentQueue<Action>();
        private static readonly SynchronizationContext _mainThreadContext = new MainThreadContext();

        /// <summary>Raised once a frame, after LateUpdate (UniRx's main-thread scheduler runs here).</summary>
        public static event Action Frame;

        public static bool QuitRequested { get; internal set; }

        public static Thread MainThread { get; private set; } = Thread.CurrentThread;

        /// <summary>Runs an action on the frame loop's thread, at the next frame.</summary>
        public static void Post(Action action) => _posted.Enqueue(action);

        internal static void Register(GameObject go) => _objects.Add(go);

        internal static IEnumerable<GameObject> LiveObjects() => _objects.Where(go => !go.Destroyed).ToList();

        internal static IEnumerable<GameObject> Roots() => LiveObjects().Where(go => go.transform.parent == null);

        public static void Step(float deltaTime)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_mainThreadContext);
            try
            {
                RunFrame(deltaTime);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private static void RunFrame(float deltaTime)
        {
            MainThread = Thread.CurrentThread;
            Time.Advance(deltaTime);
            var behaviours = ActiveBehaviours();
            foreach (var behaviour in behaviours.Where(b => !b.Started))
            {
                // Started is set even for a behaviour that is disabled on its first frame, and
                // this loop does not send it Start on a later frame. Unity calls Start when the
                // script is first enabled.
                behaviour.Started = true;
                if (behaviour.isActiveAndEnabled)
                    Lifecycle.Send(behaviour, "Start");
            }
            // This frame sends no FixedUpdate, unlike Unity, which calls it at fixed time steps
            // before Update.
            foreach (var behaviour in behaviours.Where(b => b.isActiveAndEnabled))
                Lifecycle.Send(behaviour, "Update");
            foreach (var behaviour in ActiveBehaviours().Where(b => b.Coroutines.Count > 0))
                Coroutine.Tick(behaviour);
            RunInvokes();
            foreach (var behaviour in behaviours.Where(b => b.isActiveAndEnabled))
                Lifecycle.Send(behaviour, "LateUpdate");
            while (_posted.TryDequeue(out var action))
                action();
            Frame?.Invoke();
            RunDestroys();
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Steps in real time until Application.Quit, or until the stop condition holds.</summary>
        public static void Run(float frameSeconds, Func<bool> stop = null)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            var last = 0.0;
            while (!QuitRequested && (stop == null || !stop()))
            {
                var now = clock.Elapsed.TotalSeconds;
                Step((float)(now - last));
                last = now;
                var wait = frameSeconds - (clock.Elapsed.TotalSeconds - now);
                if (wait > 0)
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
        }

        private static List<MonoBehaviour> ActiveBehaviours()
        {
            return LiveObjects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.Components.OfType<MonoBehaviour>())
                .Where(b => !b.Destroyed && b.Awoken)
                .ToList();
        }

        internal static void ScheduleInvoke(MonoBehaviour target, string method, float delay) => _invokes.Add((target, method, Time.time + delay));

        internal static void CancelInvokes(MonoBehaviour target) => _invokes.RemoveAll(i => i.target == target);

        private static void RunInvokes()
        {
            foreach (var due in _invokes.Where(i => i.at <= Time.time).ToList())
            {
                _invokes.Remove(due);
                if (due.target == null)
                    continue;
                var method = due.target.GetType().GetMethod(due.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                try
                {
                    // A method name that is not found is skipped silently, unlike Unity, which
                    // logs an error for an Invoke it cannot call.
                    method?.Invoke(due.target, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
            }
        }

        internal static void ScheduleDestroy(Object target, float delay) => _destroys.Add((target, Time.time + delay));

        private static void RunDestroys()
        {
            foreach (var due in _destroys.Where(d => d.at <= Time.time).ToList())
            {
                _destroys.Remove(due);
                if (due.target != null)
                    DestroyNow(due.target);
            }
        }

        internal static void DestroyNow(Object target)
        {
            switch (target)
            {
                case GameObject go:
                    if (go.activeInHierarchy)
                        Lifecycle.HierarchyActivated(go, false);
                    var objects = go.SelfAndDescendants().ToList();
                    foreach (var behaviour in objects.SelectMany(each => each.Components.OfType<MonoBehaviour>()).ToList())
                    {
                        if (behaviour.Awoken && !behaviour.Destroyed)
                            Lifecycle.Send(behaviour, "OnDestroy");
                    }
                    // As in Unity, the components stay until every OnDestroy of the tree has run.
                    foreach (var each in objects)
                    {
                        foreach (var component in each.Components)
                            component.Destroyed = true;
                        each.Destroyed = true;
                        _objects.Remove(each);
                    }
                    go.transform.parent?.Children.Remove(go.transform);
                    break;
                // Ignored silently in this stub, unlike Unity, which logs an error because a
                // Transform cannot be destroyed.
                case Transform _:
                    break;
                case Component component:
                    if (component is MonoBehaviour script)
                    {
                        if (script.isActiveAndEnabled && script.Awoken)
                            Lifecycle.Send(script, "OnDisable");
                        script.StopAllCoroutines();
                        if (script.Awoken)
                            Lifecycle.Send(script, "OnDestroy");
                    }
                    component.Destroyed = true;
                    component.gameObject.RemoveComponent(component);
                    break;
                default:
                    // Only OnDestroy is sent here, unlike Unity, which also calls OnDisable on a
                    // ScriptableObject when it is destroyed.
                    if (target is ScriptableObject)
                        Lifecycle.Send(target, "OnDestroy");
                    target.Destroyed = true;
                    break;
            }
        }

        /// <summary>Sends a message (OnApplicationFocus, OnApplicationQuit, ...) to every active behaviour.</summary>
        public static void Broadcast(string message, object argument = null)
        {
            foreach (var behaviour in ActiveBehaviours())
            {
                if (argument == null)
                    Lifecycle.Send(behaviour, message);
                else
                    Lifecycle.Send(behaviour, message, argument);
            }
        }

        private class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback callback, object state) => EngineLoop.Post(() => callback(state));
        }
    }
}
