/*
 * Builds the Rocket game's poll request and sends it through the model's RocketGameClient
 * requester. The inner rocket request carries a ping time and asks for the current bets, the
 * jackpot info and the state. It travels inside a middleware request that sets the module, the
 * players count and SkipFormats.
 */
using System;
using org.ElvoMex.Core.Model;
using SolreTec.Common;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.RocketGame.RocketInternal;
using ZalmeNo.Internal.Proto.Stellar;

namespace RocketGame.FsmMain
{
    public class RocketGameUpdater : GameUpdater
    {
        /// <summary>
        /// Looked up in the model on each access, not cached.
        /// </summary>
        protected RocketGameClientRequester Client => Model.Get<RocketGameClientRequester>("RocketGameClient");

        public RocketGameUpdater(DynamicModel model, IGameClient gameClient, GameInternalData internalData, bool needGoToDisconnect = true) :
            base(model, gameClient, internalData, needGoToDisconnect)
        {
        }

        protected override IObservable<MwResponse> Request()
        {
            var rocketRequest = new MwRocketRequest
            {
                GamePing = new PPing { Time = (ulong)DateTime.Now.ToFileTime() },
                RequestCurrentBets = true,
                RequestJackpotsInfo = true,
                RequestState = true
            };

            var request = new MwRequest
            {
                InternalData = InternalData,
                Module = PModule.PGamesPilot,
                PlayersCount = Model.GetInt("PlayersCount"),
                SkipFormats = true
            };

            // Called once the request's fields are set and before the request is sent.
            InsertMetric(request);
            return Client.Request(rocketRequest, request);
        }

        /// <summary>
        /// Left empty, so this updater applies nothing from the response itself.
        /// </summary>
        protected override void ApplyResponse(MwResponse res)
        {
        }
    }
}
