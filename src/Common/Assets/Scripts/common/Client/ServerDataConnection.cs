/*
 * Holds one server endpoint: an address, an update address, a port and a last ping value. Equality
 * and hashing cover only the address, update address and port, so LastPing never affects them.
 */
using System;
using org.ElvoMex.Tools;
using UnityEngine;
using SolreTec.Common.Internal.Middleware;

namespace SolreTec.Common.Internal.Client
{
    public class ServerDataConnection
    {
        public string Address { get; set; }
        public string AddressUpdate { get; set; }
        public int Port { get; set; }
        public long LastPing { get; set; } = 0;

        public ServerDataConnection(string address, string addressUpdate, int port)
        {
            AddressUpdate = addressUpdate;
            Address = address;
            Port = port;
        }

        public override string ToString()
        {
            return $"Connection: [{Address}:{Port}]";
        }

        public override bool Equals(object obj)
        {
            // An exact type match is required, so a subclass instance never equals a base-class
            // instance.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (ServerDataConnection)obj;

            if (Address.Equals(other.Address) && AddressUpdate.Equals(other.AddressUpdate))
                return Port.Equals(other.Port);
            return false;
        }

        public override int GetHashCode()
        {
            // Starts from the constant 391 and folds in each field, multiplying by 23 at each
            // step. For example, if all three field hashes were 0, the result would be 391*23*23 =
            // 206839.
            return ((unchecked(17 * 23) + Address.GetHashCode()) * 23 + AddressUpdate.GetHashCode()) * 23 + Port.GetHashCode();
        }

    }
}
