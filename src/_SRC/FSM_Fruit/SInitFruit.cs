/*
 * Fetches the fruit slot game info during initialisation. It sends an info request, turns a reply
 * without Info into an error, and on the main thread either marks the info as applied or logs the
 * failure.
 */
using System;
using FruitSlots.InternalFruit;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using UniRx;

namespace FruitSlots._SRC.FSM_Fruit
{
    public class SInitFruit : SInit
    {
        public override string StateName => "Init";

        private FruitGameClientRequester Client =>
            Model.Get("FruitGameClient", (FruitGameClientRequester) null);

        public SInitFruit(DynamicModel model) : base(model)
        {
        }

        public override void RequestGameInfo()
        {
            IObservable<MwResponse> source1 = Client.Request(new PInstantFruitSlotGameRequest()
            {
                Info = new PInstantFruitSlotInfo()
            });
            // Throwing here routes a reply that lacks Info to the error handler below instead of
            // the success handler.
            IObservable<MwResponse> source2 = source1.Select(res =>
                {
                    if (res.ResponseFruit.Info == null)
                    {
                        throw new NullReferenceException("Info is NULL");
                    }

                    return res;
                });
            // Both outcomes clear InfoRequested, and only a reply that carries Info sets
            // InfoApplied.
            source2.ObserveOnMainThread().Subscribe(res =>
            {
                InfoApplied = true;
                InfoRequested = false;
            }, error =>
            {
                InfoRequested = false;
                Log.Error(error);
            });
        }

        /// <summary>
        /// Readiness waits on nothing beyond the info request.
        /// </summary>
        public override bool CheckGameReady() => true;
    }
}
