/*
 * An asset that holds an array of T set in the inspector.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public class SoDataArray<T> : ScriptableObject
    {
        [SerializeField] private T[] _data;
        public T[] Data => _data;
    }
}
