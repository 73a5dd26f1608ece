using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public abstract class ASimplePoolableLinkedItem<T> : MonoBehaviourTool, IPoolableLinkedItem<T>
    {
        private IMoveableModule _moveable;

        public GameObject GameObject => gameObject;

        public T Data { get; set; }

        public bool Linked { get; set; }

        // Looked up on first use: the pool moves a new item before it is activated (and awake).
        public IMoveableModule Moveable
        {
            get
            {
                if (_moveable == null)
                {
                    _moveable = GetComponent<IMoveableModule>();
                }

                return _moveable;
            }
        }

        public abstract void SetData(T data, int index);

        public abstract bool EqualsItem(T data);
    }
}
