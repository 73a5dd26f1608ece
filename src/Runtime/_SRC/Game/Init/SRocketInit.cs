/*
 * Initial state of the rocket game's state machine. It asks for game and history info through the
 * requester stored in the shared model. On success, on the main thread, it writes the config, the
 * currency and an applied flag into the model. A failed or info-less response clears InfoRequested
 * instead. Readiness is judged from the model's "State" entry.
 */
using UniRx;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.RocketGame.RocketInternal;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using System;
using SolreTec;
using SolreTec.Common;
using ZalmeNo.Internal.Proto.Stellar;

namespace RocketGame.FsmMain
{
    public class SRocketInit : SInit
    {
        /// <summary>
        /// Looked up on each access under the key that RocketGameMain.SetSettings stores, so that
        /// setup must run before any request.
        /// </summary>
        private RocketGameClientRequester Client => Model.Get<RocketGameClientRequester>("RocketGameClient");

        public SRocketInit(DynamicModel model) : base(model)
        {
        }
        
        public override void RequestGameInfo()
        {
            Client.Request(new MwRocketRequest
            {
                RequestGameInfo = true,
                RequestHistoryInfo = true
            })
                .Select(res =>
                {
                    // A response without GameInfo is turned into an error, so it reaches the error
                    // handler rather than the success path.
                    if (res.GameInfo == null)
                    {
                        throw new NullReferenceException("Info is NULL");
                    }

                    return res;
                })
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    Log.Info($"Rocket config: {res.GameInfo}");
                    Model.ApplyInfo(res.GameInfo);
                    Model.Set("Currency", res.Currency);
                    Model.Set("InfoApplied", true);
                    InfoApplied = true;
                }, error =>
                {
                    // Runs for any failure, including the missing-info case above.
                    InfoRequested = false;
                    Log.Error(error);
                });
        }

        public override bool CheckGameReady()
        {
            var state = Model.Get<MwGameState>("State");
            // Property pattern: false when "State" is null, and true only when its Status is Bet
            // or Play.
            return state is
            {
                Status: 
                    PEventGameState.Bet or 
                    PEventGameState.Play
            };
        }
    }
}
