using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.Plinko._SRC.Internal;
using SolreTec.Plinko.Utils;
using UniRx;

namespace SolreTec.Plinko.FsmMain
{
    public class SPlinkoInit : SInit
    {
        private PlinkoGameClientRequester Client => Model.Get<PlinkoGameClientRequester>("PlinkoGameClient");

        public SPlinkoInit(DynamicModel model) : base(model)
        {
        }

        public override void RequestGameInfo()
        {
            Client.Request(new MwPlinkoRequest(), new MwRequest { SkipFormats = true })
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
                    PlinkoUtils.ApplySettings(Model, res.ResponsePlinko.GameSettings);
                    Model.Set("TopWins", res.ResponsePlinko.TopWins);
                    Model.Set("InfoApplied", true);
                    InfoApplied = true;
                }, error =>
                {
                    InfoRequested = false;
                    Log.Error(error);
                });
        }

        // Plinko has no rounds: the balls drop as soon as the info is applied.
        public override bool CheckGameReady() => true;
    }
}
