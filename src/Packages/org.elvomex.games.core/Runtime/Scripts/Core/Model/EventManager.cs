/*
 * Maps event names to lists of handlers and calls the handlers through reflection, so one event
 * can carry more arguments than a given handler takes. DynamicModel raises its change events here.
 * FSMState keeps one EventManager for its bound events, which FSM.Invoke reaches through the
 * current state. Binding the same delegate twice calls it twice. UnBind removes only the first
 * equal delegate, so a lambda has to be unbound with the same instance that was bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace org.ElvoMex.Core.Model
{
    // Named events: handlers without arguments, or with as many as the event carries.
    public class EventManager
    {
        private readonly Dictionary<string, List<Delegate>> _handlers = new Dictionary<string, List<Delegate>>();

        public void Bind(string eventName, Action method) => Bind(eventName, (Delegate)method);

        public void Bind<A>(string eventName, DEventMethod<A> method) => Bind(eventName, (Delegate)method);

        public void Bind<A, B>(string eventName, DEventMethod<A, B> method) => Bind(eventName, (Delegate)method);

        public void Bind<A, B, C>(string eventName, DEventMethod<A, B, C> method) => Bind(eventName, (Delegate)method);

        public void Bind<A, B, C, D>(string eventName, DEventMethod<A, B, C, D> method) => Bind(eventName, (Delegate)method);

        public void Bind<A, B, C, D, E>(string eventName, DEventMethod<A, B, C, D, E> method) => Bind(eventName, (Delegate)method);

        public void Bind<A, B, C, D, E, F>(string eventName, DEventMethod<A, B, C, D, E, F> method) => Bind(eventName, (Delegate)method);

        public void Bind(string eventName, Delegate method)
        {
            // The list is created on the first bind. It stays after its last handler is removed,
            // which is why HasBindings also checks Count.
            if (!_handlers.TryGetValue(eventName, out var list))
                _handlers[eventName] = list = new List<Delegate>();
            list.Add(method);
        }

        public void UnBind(string eventName, Action method) => UnBind(eventName, (Delegate)method);

        public void UnBind<A>(string eventName, DEventMethod<A> method) => UnBind(eventName, (Delegate)method);

        public void UnBind<A, B>(string eventName, DEventMethod<A, B> method) => UnBind(eventName, (Delegate)method);

        public void UnBind<A, B, C>(string eventName, DEventMethod<A, B, C> method) => UnBind(eventName, (Delegate)method);

        public void UnBind<A, B, C, D>(string eventName, DEventMethod<A, B, C, D> method) => UnBind(eventName, (Delegate)method);

        public void UnBind<A, B, C, D, E>(string eventName, DEventMethod<A, B, C, D, E> method) => UnBind(eventName, (Delegate)method);

        public void UnBind<A, B, C, D, E, F>(string eventName, DEventMethod<A, B, C, D, E, F> method) => UnBind(eventName, (Delegate)method);

        public void UnBind(string eventName, Delegate method)
        {
            if (_handlers.TryGetValue(eventName, out var list))
                list.Remove(method);
        }

        public bool HasBindings(string eventName) => _handlers.TryGetValue(eventName, out var list) && list.Count > 0;

        // Each handler gets the first arguments it takes; numbers are converted to its parameter types.
        public void Invoke(string eventName, params object[] args)
        {
            if (!_handlers.TryGetValue(eventName, out var list))
                return;
            // Iterates over a copy, so a handler that binds or unbinds during the call only
            // affects later invokes.
            foreach (var handler in list.ToArray())
            {
                var parameters = handler.Method.GetParameters();
                // A handler that needs more arguments than were given throws before it runs, and
                // handlers earlier in the list have already run by then. For example, Invoke("X",
                // 1) throws for a two-parameter handler.
                if (parameters.Length > (args?.Length ?? 0))
                    throw new ArgumentException($"Event {eventName}: {handler.Method.Name} takes {parameters.Length} arguments, {args?.Length ?? 0} given");
                // Extra arguments are dropped. A one-parameter handler on an event raised with (5,
                // "a") receives only 5, converted to its parameter's type.
                var values = parameters.Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
                try
                {
                    handler.DynamicInvoke(values);
                }
                catch (TargetInvocationException e)
                {
                    // Rethrows the handler's own exception with its original stack trace instead
                    // of the reflection wrapper. The handlers after it in the list do not run.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        private static object Convert(object value, Type type)
        {
            // Null values and values already of the parameter's type pass through unchanged.
            // Otherwise a long 3 for an int parameter becomes int 3, and an int 1 for an enum
            // parameter becomes that enum's member with value 1.
            if (value == null || type.IsInstanceOfType(value))
                return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            return target.IsEnum ? Enum.ToObject(target, value) : System.Convert.ChangeType(value, target);
        }
    }
}
