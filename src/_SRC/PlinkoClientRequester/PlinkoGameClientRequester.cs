/*
 * Sends Plinko requests through the shared game client. It tags the middleware request with the
 * Plinko module and attaches the Plinko part, then checks each answer for a Plinko part.
 */
using System;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace SolreTec.Plinko._SRC.Internal
{
    public class PlinkoGameClientRequester : AGameClientRequester
    {
        public PlinkoGameClientRequester(DynamicModel model, IGameClient gameClient) : base(model, gameClient)
        {
        }

        public IObservable<MwResponse> Request(MwPlinkoRequest requestPlinko, MwRequest request)
        {
            request.Module = PModule.PGamesPlinko;
            request.RequestPlinko = requestPlinko;

            // The check runs on every emitted response. An answer without a Plinko part ends the
            // stream with a ResponseIsNull TcpException instead of reaching the subscriber.
            return Client.Request(request)
                .Select(res =>
                {
                    if (res.ResponsePlinko == null)
                    {
                        throw new TcpException(ETcpExceptionType.ResponseIsNull, "PlinkoGameResponse is null");
                    }

                    return res;
                });
        }
    }
}
