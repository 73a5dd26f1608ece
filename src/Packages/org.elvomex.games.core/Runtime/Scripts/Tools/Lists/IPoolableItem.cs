/*
 * A pooled view exposes its GameObject and takes data with its list index.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public interface IPoolableItem<T>
    {
        GameObject GameObject { get; }

        void SetData(T data, int index);
    }
}
