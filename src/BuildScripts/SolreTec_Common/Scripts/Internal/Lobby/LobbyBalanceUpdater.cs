/*
 * Lobby updater that sends requests carrying only the current internal data and player count, and
 * ignores every response.
 */
using static org.ElvoMex.Tools.GlobalModelFields;
using org.ElvoMex.Core.Model;
using System;
using SolreTec.Common;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;

namespace SolreTec.Lobby.Internal {
    public class LobbyBalanceUpdater : GameUpdater {
        public LobbyBalanceUpdater(DynamicModel model, IGameClient gameClient, GameInternalData internalData, bool needGoToDisconnect = true) : base(model, gameClient, internalData, needGoToDisconnect) { }

        /// <summary>
        /// Reads CurrentInternalData at request time, so it sends whatever LobbyMain or a loaded
        /// game last set.
        /// </summary>
        protected override IObservable<MwResponse> Request() {
            return GameClient.Request(new MwRequest() {
                InternalData = org.ElvoMex.Tools.GlobalModelFields.Internal.CurrentInternalData,
                PlayersCount = PlayersCount
            });
        }

        protected override void ApplyResponse(MwResponse res) { }
    }
}
