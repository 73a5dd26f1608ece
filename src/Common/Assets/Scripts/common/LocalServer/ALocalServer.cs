using System;
using UnityEngine;

namespace SolreTec.Common.Internal.LocalServer
{
    // A server of the scene that answers a local client in process and pushes events to it.
    public abstract class ALocalServer<TEvent> : MonoBehaviour
    {
        public Action<TEvent> OnReceiveEvent = delegate { };

        protected readonly LocalBalances Balances = new LocalBalances();
    }
}
