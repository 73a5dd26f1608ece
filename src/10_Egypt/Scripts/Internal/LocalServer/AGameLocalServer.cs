using System;
using UnityEngine;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.LocalServer
{
    public abstract class AGameLocalServer : MonoBehaviour
    {
        public Action<PClientResponse> OnReceiveEvent = delegate { };

        protected readonly LocalBalances Balances = new LocalBalances();

        public abstract PClientResponse RequestHandle(PClientRequest request);
    }
}
