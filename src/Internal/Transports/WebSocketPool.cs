/*
 * Reuses WebSocketConnection components through a stack of idle instances for each key. Rent pops
 * the most recently returned connection for that key, or else creates a new GameObject that
 * carries the component under a shared root that survives scene loads. Return disconnects a
 * connection and pushes it onto the stack for the key it is given, so it is only reused under that
 * key.
 */
using System.Collections.Generic;
using MikeSchweitzer.WebSocket;
using UnityEngine;

namespace org.ElvoMex.Internal.Transports
{
    public static class WebSocketPool
    {
        private static readonly Dictionary<string, Stack<WebSocketConnection>> _idle =
            new Dictionary<string, Stack<WebSocketConnection>>();

        private static GameObject _root;

        private static GameObject Root
        {
            get
            {
                // Unity's null check also treats a destroyed root as null, so a destroyed root is
                // recreated here.
                if (_root != null)
                {
                    return _root;
                }

                _root = new GameObject("WebSocketPool");
                Object.DontDestroyOnLoad(_root);
                return _root;
            }
        }

        public static WebSocketConnection Rent(string key)
        {
            if (_idle.TryGetValue(key, out var stack) && stack.Count > 0)
            {
                return stack.Pop();
            }

            var go = new GameObject($"WebSocket:{key}");
            go.transform.SetParent(Root.transform);
            Object.DontDestroyOnLoad(go);
            return go.AddComponent<WebSocketConnection>();
        }

        public static void Return(string key, WebSocketConnection ws)
        {
            if (ws == null) return;
            // Disconnect failures are ignored so that the connection is still pooled.
            try { ws.Disconnect(); } catch { }
            
            if (!_idle.TryGetValue(key, out var stack)) _idle[key] = stack = new Stack<WebSocketConnection>();
            stack.Push(ws);
        }
    }
}
