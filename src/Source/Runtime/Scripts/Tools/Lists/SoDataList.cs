/*
 * An asset that holds a list of T; Data returns the list itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public class SoDataList<T> : ScriptableObject
    {
        [SerializeField] private List<T> _data;
        public List<T> Data => _data;
    }
}
