/*
 * Stores values as objects under string names and reads them back with lenient conversion. The
 * typed getters return the default when a name is missing, holds null or cannot be converted. Set
 * notifies the model's own EventManager. SilentSet and Remove change the store without any event,
 * and Refresh sends the current value again on request.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace org.ElvoMex.Core.Model
{
    // Named values; Set raises On{Name}Changed with the new value when the value changes.
    public class DynamicModel
    {
        private readonly Dictionary<string, object> _fields = new Dictionary<string, object>();

        public DynamicModel()
        {
        }

        /// <summary>
        /// Copies the entries, so later changes to the passed dictionary do not reach the model.
        /// </summary>
        public DynamicModel(Dictionary<string, object> fields)
        {
            foreach (var field in fields)
                _fields[field.Key] = field.Value;
        }

        public EventManager EventManager { get; } = new EventManager();

        public bool ContainsKey(string name) => _fields.ContainsKey(name);

        public bool Set(string name, object value = null)
        {
            // object.Equals compares by value, so calling Set("A", 5) twice raises the event once.
            // A long 5 written over an int 5 still counts as a change. The first Set of a name
            // always raises, even with null.
            if (_fields.TryGetValue(name, out var old) && Equals(old, value))
                return false;
            _fields[name] = value;
            EventManager.Invoke(Changed(name), value);
            return true;
        }

        public void SilentSet(string name, object value) => _fields[name] = value;

        public void Refresh(string name)
        {
            // For a missing name the handlers receive null.
            _fields.TryGetValue(name, out var value);
            EventManager.Invoke(Changed(name), value);
        }

        public void Remove(string name) => _fields.Remove(name);

        public T Get<T>(string name) => Get(name, default(T));

        public T Get<T>(string name, T defaultValue)
        {
            if (!_fields.TryGetValue(name, out var value) || value == null)
                return defaultValue;
            if (value is T typed)
                return typed;
            try
            {
                // A Nullable target converts to its underlying type, and an enum is built from the
                // stored number. For example, a stored int 2 read as EQualityType gives High.
                var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)(target.IsEnum ? Enum.ToObject(target, value) : Convert.ChangeType(value, target));
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                // Only conversion failures fall back to the default here. A stored "abc" read with
                // GetInt gives the default, and so does a long too big for an int.
                return defaultValue;
            }
        }

        public int GetInt(string name, int defaultValue = 0) => Get(name, defaultValue);

        public long GetLong(string name, long defaultValue = 0) => Get(name, defaultValue);

        public float GetFloat(string name, float defaultValue = 0f) => Get(name, defaultValue);

        public bool GetBool(string name, bool defaultValue = false) => Get(name, defaultValue);

        public string GetString(string name, string defaultValue = null) => Get(name, defaultValue);

        public int[] GetArrayOfInt(string name, int[] defaultValue = null)
        {
            var value = Get<object>(name);
            // Any int sequence, such as an int[] or a List<int>, is copied to a new array.
            // Anything else, such as a long[], gives the default.
            return value is IEnumerable<int> ints ? ints.ToArray() : defaultValue;
        }

        public List<T> GetList<T>(string name, List<T> defaultValue = null)
        {
            var value = Get<object>(name);
            return value as List<T> ?? (value is IEnumerable<T> items ? items.ToList() : defaultValue);
        }

        private static string Changed(string name) => "On" + name + "Changed";
    }

    public class SimpleModel : DynamicModel
    {
    }
}
