/*
 * Builds the periodic request for the piggy game module. It sends a ping stamped with the current
 * time plus flags asking for current bets, jackpot info and state. These are wrapped in a request
 * that carries the internal data, the player count and the metrics. The requester is looked up in
 * the model on each access rather than held.
 */
using System;

using org.ElvoMex.Core.Model;

using SolreTec.Common;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;

using SolreTec.Piggy.Internal;

using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Piggy.Updaters
{
    public class PiggyGameUpdater : GameUpdater
    {
        /// <summary>
        /// Looked up under the "PiggyGameClient" key on every read, with null as the default.
        /// </summary>
        protected PiggyGameClientRequester Client => Model.Get("PiggyGameClient", (PiggyGameClientRequester)null);

        public PiggyGameUpdater(DynamicModel model, IGameClient gameClient, GameInternalData internalData, bool needGoToDisconnect = true) : base(model, gameClient, internalData, needGoToDisconnect)
        {

        }

        protected override System.IObservable<MwResponse> Request()
        {
            // DateTime.ToFileTime gives the time as 100-nanosecond ticks since 1601 UTC, cast to
            // ulong for the ping.
            PPing gamePing = new PPing()
            {
                Time = (ulong)DateTime.Now.ToFileTime()
            };

            MwPiggyRequest pRequest = new MwPiggyRequest()
            {
                GamePing = gamePing,
                RequestCurrentBets = true,
                RequestJackpotsInfo = true,
                RequestState = true
            };

            MwRequest request = new MwRequest()
            {
                InternalData = InternalData,
                Module = PModule.PGamesPiggy,
                PlayersCount = Model.GetInt($"PlayersCount"),
                SkipFormats = true
            };

            // Metrics are inserted into the wrapper before sending, so they travel with this
            // request.
            InsertMetric(request);

            return Client.Request(pRequest, request);
        }

        protected override void ApplyResponse(MwResponse res)
        {
        }
    }
}
