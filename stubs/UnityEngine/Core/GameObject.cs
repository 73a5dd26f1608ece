// Stand-in for Unity's UnityEngine.GameObject: active state, components (looked up by class or
// interface) and their creation with the editor's wiring (SerializedWiring) and lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject here gets a RectTransform, unlike Unity, which gives a new
            // GameObject a plain Transform.
            transform = new RectTransform();
            transform.Attach(this);
            _components.Add(transform);
            EngineLoop.Register(this);
        }

        internal bool DontDestroy { get; set; }

        internal IReadOnlyList<Component> Components => _components;

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
                return;
            var before = activeInHierarchy;
            _activeSelf = value;
            if (before != activeInHierarchy)
                Lifecycle.HierarchyActivated(this, !before);
        }

        internal void SetActiveSilently(bool value) => _activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
                return transform;
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (required != null && GetComponent(required) == null)
                        AddComponent(required);
                }
            }
            // DisallowMultipleComponent is not checked, so a second such component is added,
            // unlike Unity, which refuses it.
            var component = CreateComponent(componentType);
            SerializedWiring.Wire(component);
            if (activeInHierarchy)
                Lifecycle.Awaken(component);
            return component;
        }

        internal Component CreateComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.Attach(this);
            _components.Add(component);
            return component;
        }

        internal void RemoveComponent(Component component) => _components.Remove(component);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => _components.FirstOrDefault(c => !c.Destroyed && type.IsInstanceOfType(c));

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>() => _components.Where(c => !c.Destroyed).OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => InChildren(includeInactive).OfType<T>().ToArray();

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            result.AddRange(InChildren(includeInactive).OfType<T>());
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return InChildren(includeInactive).Where(type.IsInstanceOfType).ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy)
                    continue;
                var found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        private IEnumerable<Component> InChildren(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return Enumerable.Empty<Component>();
            return _components.Where(c => !c.Destroyed)
                .Concat(transform.Children.SelectMany(child => child.gameObject.InChildren(includeInactive)));
        }

        internal IEnumerable<Object> AllComponentsAndSelf() => new Object[] { this }.Concat(_components.Where(c => !c.Destroyed));

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            return new[] { this }.Concat(transform.Children.SelectMany(child => child.gameObject.SelfAndDescendants()));
        }
    }
}
