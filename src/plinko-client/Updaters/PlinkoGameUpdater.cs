/*
 * Polls the Plinko module. Each Request builds a Plinko request that asks for current bets,
 * jackpot info and state and carries a ping time. It wraps that in a middleware request for the
 * Plinko module with this game's internal data and the player count, then sends both through the
 * Plinko client requester taken from the model.
 */
using org.ElvoMex.Core.Model;
using SolreTec.Common;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Plinko._SRC.Internal;
using ZalmeNo.Internal.Proto.Stellar;
using System;

namespace SolreTec.Plinko.Updaters
{
    public class PlinkoGameUpdater : GameUpdater
    {
        protected PlinkoGameClientRequester Client => Model.Get<PlinkoGameClientRequester>("PlinkoGameClient");

        public PlinkoGameUpdater(DynamicModel model, IGameClient gameClient, GameInternalData internalData, bool needGoToDisconnect = true) :
            base(model, gameClient, internalData, needGoToDisconnect)
        {
            
        }

        protected override IObservable<MwResponse> Request()
        {
            // The ping time is the current time as a Windows file time, counted in 100-nanosecond
            // ticks.
            var initRequest = new MwPlinkoRequest()
            {
                GamePing = new PPing() { Time = (ulong)DateTime.Now.ToFileTime() },
                RequestCurrentBets = true,
                RequestJackpotsInfo = true,
                RequestState = true
            };

            var mwRequest = new MwRequest()
            {
                InternalData = InternalData,
                Module = PModule.PGamesPlinko,
                PlayersCount = Model.GetInt("PlayersCount"),
                SkipFormats = true
            };

            // InsertMetric acts on the wrapper before Client.Request sends both parts.
            InsertMetric(mwRequest);
            return Client.Request(initRequest, mwRequest);
        }

        protected override void ApplyResponse(MwResponse res)
        {
            
        }
    }
}
