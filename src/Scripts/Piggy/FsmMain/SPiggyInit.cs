/*
 * Piggy's Init state. It asks for the state through the requester stored under PiggyGameClient. It
 * counts the game ready once the server state is Play or Win.
 */
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.Piggy.Internal;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Piggy.FsmMain
{
    public class SPiggyInit : SInit
    {
        /// <summary>
        /// Read on each use, so the requester must be in the model before the first info request.
        /// </summary>
        private PiggyGameClientRequester Client => Model.Get<PiggyGameClientRequester>("PiggyGameClient");

        public SPiggyInit(DynamicModel model) : base(model)
        {
        }

        // The state request carries the game's bets and formats (as the updater's poll).
        public override void RequestGameInfo()
        {
            RequestInfo(Client.Request(new MwPiggyRequest { RequestState = true }, new MwRequest { SkipFormats = true }));
        }

        public override bool CheckGameReady()
        {
            var state = Model.Get<MwGameState>("State");
            // A missing state (null) fails the pattern, so Init keeps waiting.
            return state is
            {
                Status:
                    PEventGameState.Play or
                    PEventGameState.Win
            };
        }
    }
}
