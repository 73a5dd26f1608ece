/*
 * Holds one server entry: its connection data, an IP string, a ping value and a flag for whether
 * the ping was checked. Unity serializes the private fields, and the properties read and write
 * them without any checks.
 */
using System;
using UnityEngine;

namespace SolreTec.Common.Internal.Client
{
    [Serializable]
    public class ServerAddressData
    {
        [SerializeField] private ServerDataConnection _data;
        [SerializeField] private string _ip;
        [SerializeField] private long _ping;
        [SerializeField] private bool _pingChecked;

        public ServerDataConnection Data
        {
            get => _data;
            set => _data = value;
        }

        public string Ip
        {
            get => _ip;
            set => _ip = value;
        }

        public long Ping
        {
            get => _ping;
            set => _ping = value;
        }

        public bool PingChecked
        {
            get => _pingChecked;
            set => _pingChecked = value;
        }
    }
}
