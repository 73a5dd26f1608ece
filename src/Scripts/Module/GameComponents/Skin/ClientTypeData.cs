/*
 * Serializable pair of a client type and a value of any type, exposed read-only, used as list
 * entries that skinning components search by type.
 */
using System;
using SolreTec.Internal.Proto.GalleNo;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Skin
{
    [Serializable]
    public class ClientTypeData<T>
    {
        [SerializeField]
        protected PClientType _type;
        [SerializeField]
        protected T _data;

        public PClientType Type => _type;
        public T Data => _data;

        public ClientTypeData()
        {

        }

        public ClientTypeData(PClientType type, T data)
        {
            _type = type;
            _data = data;
        }
    }
}
