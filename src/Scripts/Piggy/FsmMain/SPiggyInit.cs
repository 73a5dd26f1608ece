using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.Piggy.Internal;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace SolreTec.Piggy.FsmMain
{
    public class SPiggyInit : SInit
    {
        private PiggyGameClientRequester Client => Model.Get<PiggyGameClientRequester>("PiggyGameClient");

        public SPiggyInit(DynamicModel model) : base(model)
        {
        }

        // The state request carries the game's bets and formats (as the updater's poll).
        public override void RequestGameInfo()
        {
            Client.Request(new MwPiggyRequest { RequestState = true }, new MwRequest { SkipFormats = true })
                .Select(res =>
                {
                    if (res.GameInfo == null)
                    {
                        throw new NullReferenceException("Info is NULL");
                    }

                    return res;
                })
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    Model.ApplyInfo(res.GameInfo);
                    Model.Set("Currency", res.Currency);
                    Model.Set("InfoApplied", true);
                    InfoApplied = true;
                }, error =>
                {
                    InfoRequested = false;
                    Log.Error(error);
                });
        }

        public override bool CheckGameReady()
        {
            var state = Model.Get<MwGameState>("State");
            return state is
            {
                Status:
                    PEventGameState.Play or
                    PEventGameState.Win
            };
        }
    }
}
