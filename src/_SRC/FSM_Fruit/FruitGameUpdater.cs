using System;
using System.Linq;
using FruitSlots.InternalFruit;
using org.ElvoMex.Core.Model;
using SolreTec.Common;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;

namespace FruitSlots._SRC.FSM_Fruit
{
    // Polls the Fruit slot: the answer brings the balances and the slot's states.
    public class FruitGameUpdater : GameUpdater
    {
        private FruitGameClientRequester Client => Model.Get("FruitGameClient", (FruitGameClientRequester) null);

        public FruitGameUpdater(DynamicModel model, IGameClient gameClient, GameInternalData internalData, bool needGoToDisconnect = true)
            : base(model, gameClient, internalData, needGoToDisconnect)
        {
        }

        protected override IObservable<MwResponse> Request()
        {
            var request = new MwRequest();
            InsertMetric(request);
            return Client.Request(new PInstantFruitSlotGameRequest(), request);
        }

        protected override void ApplyResponse(MwResponse res)
        {
        }

        // While a round or a risk bet is on its way (P{i}UpdateBalanceLock), an older balance must not come in over its answer.
        protected override bool CheckAvailableBalanceUpdate() =>
            !Enumerable.Range(1, Model.GetInt("MaxPlayerCount", 5)).Any(i => Model.GetBool($"P{i}UpdateBalanceLock"));
    }
}
