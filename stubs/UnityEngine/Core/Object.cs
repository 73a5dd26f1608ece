// Stand-in for Unity's UnityEngine.Object: identity (a destroyed object equals null), Destroy,
// DontDestroyOnLoad, Instantiate and the finders, for the headless engine of stubs/.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum FindObjectsInactive
    {
        Exclude,
        Include
    }

    public class Object
    {
        private static int _nextId;
        private int _instanceId = ++_nextId;
        private string _name;

        internal bool Destroyed { get; set; }

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => _name;

        internal virtual void SetName(string value) => _name = value;

        public int GetInstanceID() => _instanceId;

        public override int GetHashCode() => _instanceId;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override string ToString() => $"{name} ({GetType().FullName})";

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static bool operator ==(Object x, Object y)
        {
            var xNull = IsNull(x);
            var yNull = IsNull(y);
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Destroyed;

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
                EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
                EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
                go.transform.root.gameObject.DontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject || original is Component)
                return (T)Cloner.CloneTree(original, parent, worldPositionStays);
            // A shallow copy, so reference fields such as lists are shared with the original,
            // unlike Unity, which copies serialized data into the clone.
            var copy = (Object)original.MemberwiseClone();
            copy._instanceId = ++_nextId;
            copy.name = original.name + "(Clone)";
            return (T)copy;
        }

        public static T FindAnyObjectByType<T>() where T : Object => FindAnyObjectByType<T>(FindObjectsInactive.Exclude);

        public static T FindAnyObjectByType<T>(FindObjectsInactive findObjectsInactive) where T : Object
        {
            return FindObjectsOfType<T>(findObjectsInactive == FindObjectsInactive.Include).FirstOrDefault();
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>(false).FirstOrDefault();

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            var found = EngineLoop.LiveObjects()
                .Where(go => includeInactive || go.activeInHierarchy)
                .SelectMany(go => go.AllComponentsAndSelf());
            return found.OfType<T>().ToArray();
        }
    }
}
