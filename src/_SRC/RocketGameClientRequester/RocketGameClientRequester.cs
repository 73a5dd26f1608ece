/*
 * Sends rocket game requests through the shared game client. It wraps an MwRocketRequest in an
 * MwRequest for the PGamesPilot module, fills in the transaction id and the model's Token, and
 * returns the subscribed response stream.
 */
using System;
using log4net;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace SolreTec.RocketGame.RocketInternal
{
    public class RocketGameClientRequester : AGameClientRequester
    {
        private readonly PModule _gameModule = PModule.PGamesPilot;

        public RocketGameClientRequester(DynamicModel model, IGameClient gameClient) : base(model, gameClient)
        {
        }

        public IObservable<MwResponse> Request(MwRocketRequest requestRocket, MwRequest request = null, bool addConnection = true, int place = 0, bool forceSubscribe = false)
        {
            if (requestRocket == null)
            {
                // A null request fails through the observable rather than throwing to the caller.
                return Observable.Throw<MwResponse>(new TcpException(ETcpExceptionType.RequestIsNull, $"RocketGameRequest Request is null"));
            }

            requestRocket.Trx = InternalUtils.CheckAndGetTrx(requestRocket.Trx);
            // If the model has no Token, an empty ByteString is used.
            requestRocket.Token = Model.Get("Token", Google.Protobuf.ByteString.Empty);

            if (request == null)
            {
                request = new MwRequest();
            }

            request.Module = _gameModule;

            request.RequestRocket = requestRocket;

            // When addConnection is false, no module is passed to RequestWithSubscribe.
            return Client.RequestWithSubscribe(request, requestRocket.Trx,
                    addConnection ? (PModule?)_gameModule : null, forceSubscribe, false)
                .Select(res =>
                {
                    // A reply without a rocket payload becomes a ResponseIsNull error on the
                    // stream.
                    if (res.ResponseRocket == null)
                    {
                        throw new TcpException(ETcpExceptionType.ResponseIsNull, $"RocketGameResponse is null");
                    }

                    return res;
                });
        }
    }
}
