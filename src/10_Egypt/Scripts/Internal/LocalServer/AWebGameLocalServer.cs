using System;
using SolreTec.Internal.Proto.GalleNo;
using UnityEngine;

namespace SolreTec.Common.Internal.LocalServer
{
    public abstract class AWebGameLocalServer : MonoBehaviour
    {
        public Action<PWebModuleEvent> OnReceiveEvent = delegate { };

        protected readonly LocalBalances Balances = new LocalBalances();

        protected virtual void Awake()
        {
        }

        public abstract PWebModuleResponse RequestHandle(PWebModuleRequest request);
    }
}
