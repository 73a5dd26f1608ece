// Part of the headless engine stand-in: sends Unity's messages (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy, ...) to behaviours, found by name as Unity does.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        private static readonly ConcurrentDictionary<(Type, string), MethodInfo> _methods = new ConcurrentDictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string message)
        {
            return _methods.GetOrAdd((type, message), key =>
            {
                for (var t = key.Item1; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                {
                    var method = t.GetMethod(key.Item2, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (method != null)
                        return method;
                }
                return null;
            });
        }

        internal static void Send(Object target, string message)
        {
            var method = Find(target.GetType(), message);
            if (method == null)
                return;
            try
            {
                var result = method.Invoke(target, null);
                // Unity runs a message that returns IEnumerator as a coroutine only for Start and
                // a few event messages, and not for Awake or OnEnable; this stub does it for any
                // message sent here.
                if (result is System.Collections.IEnumerator routine && target is MonoBehaviour behaviour)
                    behaviour.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Send(Object target, string message, object argument)
        {
            var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != 1)
                return;
            try
            {
                method.Invoke(target, new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // Awake (once), then OnEnable when enabled: as when a component appears on an active object.
        internal static void Awaken(Component component)
        {
            if (component.Destroyed || !(component is MonoBehaviour behaviour))
                return;
            if (!behaviour.Awoken)
            {
                behaviour.Awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.Destroyed && behaviour.gameObject.activeInHierarchy)
                Send(behaviour, "OnEnable");
        }

        internal static void EnabledChanged(Behaviour behaviour, bool enabled)
        {
            if (behaviour is MonoBehaviour)
                Send(behaviour, enabled ? "OnEnable" : "OnDisable");
        }

        internal static void HierarchyActivated(GameObject root, bool active)
        {
            foreach (var go in ActiveSubtree(root, root).ToList())
            {
                foreach (var behaviour in go.Components.OfType<MonoBehaviour>().ToList())
                {
                    if (active)
                        Awaken(behaviour);
                    else
                    {
                        if (behaviour.enabled && behaviour.Awoken)
                            Send(behaviour, "OnDisable");
                        behaviour.StopAllCoroutines();
                    }
                }
            }
        }

        // The objects under root whose activity follows root's: root, and the children active themselves.
        private static System.Collections.Generic.IEnumerable<GameObject> ActiveSubtree(GameObject go, GameObject root)
        {
            if (go != root && !go.activeSelf)
                return Enumerable.Empty<GameObject>();
            return new[] { go }.Concat(go.transform.Children.ToList().SelectMany(child => ActiveSubtree(child.gameObject, root)));
        }
    }
}
