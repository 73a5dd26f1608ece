/*
 * Copies fruit slot response data into the shared Model: the bet from Info as BetCost and the
 * States collection. Responses without a fruit payload return immediately and change nothing.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools.Inner.Balance;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;

namespace FruitSlots.InternalFruit
{
    public class FruitResponseHandlerModule : AResponseHandlerModule
    {
        public FruitResponseHandlerModule(DynamicModel model, int order) : base(model, order)
        {
        }
        
        public override void ResponseHandle(MwResponse res)
        {
            if (res.ResponseFruit == null)
            {
                return;
            }
            
            // Info and States are checked separately, so a response carrying only one of them
            // still updates that value.
            if (res.ResponseFruit.Info != null)
            {
                // BetCost is stored as an int, which matches the GetInt read that BetTooltip
                // performs after an OnBetCostChanged event.
                org.ElvoMex.Core.Settings.Model.Set("BetCost", (int)res.ResponseFruit.Info.Bet);
            }
            
            if (res.ResponseFruit.States != null)
            {
                org.ElvoMex.Core.Settings.Model.Set("States", res.ResponseFruit.States);
            }
        }
        
        protected void PreUpdateBalance(int place, long value)
        {

        }
    }
}
