/*
 * A serializable pair of a player colour slot and a value of any type. The colour table and the
 * material table both use it. It is read-only once constructed.
 */
using SolreTec.Common.Device;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Colors
{
    [System.Serializable]
    public class PlayerColorData<T> 
    {
        [SerializeField] protected EPlayerColor _type;
        [SerializeField] protected T _data;

        public EPlayerColor Type => _type;
        public T Data => _data;

        public PlayerColorData() { }
        public PlayerColorData(EPlayerColor type, T data)
        {
            _type = type;
            _data = data;
        }
    }
}
