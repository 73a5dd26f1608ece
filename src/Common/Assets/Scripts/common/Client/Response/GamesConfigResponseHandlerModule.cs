/*
 * Hands the lobby state of a response to the global games service through UpdateGames. Responses
 * without lobby state leave the service untouched.
 */
using Google.Protobuf.Collections;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client
{
    public class GamesConfigResponseHandlerModule : AResponseHandlerModule
    {
        public GamesConfigResponseHandlerModule(DynamicModel model, int order) : base(model, order)
        {
        }
        
        public override void ResponseHandle(MwResponse clientResponse)
        {
            if (clientResponse.LobbyState == null)
            {
                return;
            }

            GlobalModelFields.Services.GamesService.UpdateGames(clientResponse.LobbyState);
        }
    }
}
