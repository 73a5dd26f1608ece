/*
 * Plinko's init state. It asks for game info with an empty plinko request and an envelope that
 * only sets SkipFormats. It then applies the returned settings to the model and stores TopWins
 * there. It gets its requester from the model key that PlinkoGameMain.SetSettings fills.
 */
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.Plinko._SRC.Internal;
using SolreTec.Plinko.Utils;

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
            RequestInfo(Client.Request(new MwPlinkoRequest(), new MwRequest { SkipFormats = true }), res =>
            {
                // Throws if the reply has no plinko part.
                PlinkoUtils.ApplySettings(Model, res.ResponsePlinko.GameSettings);
                Model.Set("TopWins", res.ResponsePlinko.TopWins);
            });
        }

        // Plinko has no rounds: the balls drop as soon as the info is applied.
        public override bool CheckGameReady() => true;
    }
}
