// Stand-in for Unity's UnityEngine.Transform (the hierarchy half; positions, rotations and scales
// are in Math/TransformSpace.cs) and RectTransform, which every GameObject of the stand-in has.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Transform : Component, IEnumerable
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        internal List<Transform> Children => _children;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        public Transform root => _parent == null ? this : _parent.root;

        public int childCount => _children.Count;

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent)
                return;
            var wasActive = gameObject.activeInHierarchy;
            var worldPosition = position;
            var worldRotation = rotation;
            var worldScale = lossyScale;
            _parent?._children.Remove(this);
            _parent = p;
            p?._children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                var parentScale = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }
            if (wasActive != gameObject.activeInHierarchy)
                Lifecycle.HierarchyActivated(gameObject, !wasActive);
        }

        private static float Divide(float value, float by) => by == 0f ? value : value / by;

        public Transform GetChild(int index) => _children[index];

        /// <summary>
        /// A root transform gives 0 here. Unity gives its place among the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() => _parent == null ? 0 : _parent._children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            // A root transform is left where it is here. Unity's SetSiblingIndex also reorders the
            // scene's root objects.
            if (_parent == null)
                return;
            _parent._children.Remove(this);
            _parent._children.Insert(Mathf.Clamp(index, 0, _parent._children.Count), this);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public bool IsChildOf(Transform p)
        {
            for (var t = this; t != null; t = t._parent)
            {
                if (t == p)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only direct children are matched, by exact name. Unity's Find also takes a
        /// slash-separated path that goes down several levels.
        /// </summary>
        public Transform Find(string n) => _children.Find(c => c.name == n);

        public IEnumerator GetEnumerator() => new List<Transform>(_children).GetEnumerator();
    }

    public partial class RectTransform : Transform
    {
    }
}
