/*
 * Copies the balances carried by a response into per-place model keys. Responses that are expired
 * or carry no balances are skipped. Each balance is written on its own, so a failing entry is
 * logged and the rest still apply.
 */
using System;
using Google.Protobuf.Collections;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Internal.Models;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client
{
    public class BalanceResponseHandlerModule : AResponseHandlerModule
    {
        public BalanceResponseHandlerModule(DynamicModel model, int order) : base(model, order)
        {
        }

        public override void ResponseHandle(MwResponse clientResponse)
        {
            HandleBalance(clientResponse.Balances, clientResponse.IsExpired);
        }
        
        protected virtual void HandleBalance(RepeatedField<PBalance> balances, bool isExpired)
        {
            if (balances.Count == 0 || isExpired)
            {
                return;
            }

            foreach (var balance in balances)
            {
                try
                {
                    UpdatePlayerBalance(balance);
                }
                catch (Exception e)
                {
                    Log.Error($"Balance Update Error [{e}, {e.StackTrace}] for {balance}");
                }
            }
        }
        
        protected virtual void UpdatePlayerBalance(PBalance balance)
        {
            // Subclass hook that runs before any key for this place is written.
            PreUpdateBalance((int)balance.Place, (long)balance.Value);
            
            Model.Set(string.Format("P{0}Currency", balance.Place), balance.Currency);
            Model.SilentSet(string.Format("P{0}BalanceReal", balance.Place), (long)balance.Value);
            // The displayed balance adds a stored offset to the server value. For example, place 2
            // with value 1000 and P2BalanceOffset 50 gives P2BalanceReal 1000 and P2Balance 1050.
            // A missing offset counts as 0.
            Model.Set(string.Format("P{0}Balance", balance.Place), (long)balance.Value + Model.GetLong(string.Format("P{0}BalanceOffset", balance.Place), 0L));
        }
        
        protected virtual void PreUpdateBalance(int place, long value)
        {
            
        }
    }
}
