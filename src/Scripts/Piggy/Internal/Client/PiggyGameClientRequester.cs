/*
 * Sends Piggy game requests through the shared game client. Each call stamps the Piggy request
 * with a transaction id and the model's token, wraps it in a middleware request tagged with the
 * Piggy module, and returns an observable that errors when a reply lacks a Piggy payload.
 */
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using org.ElvoMex.Core.Model;
using System;
using org.ElvoMex.Tools.Internal;
using UniRx;


namespace SolreTec.Piggy.Internal
{
    public class PiggyGameClientRequester : AGameClientRequester
    {
        /// <summary>
        /// The module tag is written into every outgoing request and is optionally used for the
        /// subscription.
        /// </summary>
        private readonly ZalmeNo.Internal.Proto.Stellar.PModule _gameModule = ZalmeNo.Internal.Proto.Stellar.PModule.PGamesPiggy;
        
        public PiggyGameClientRequester(DynamicModel model, IGameClient gameClient) : base(model, gameClient)
        {
        }
        
        /// <summary>
        /// A caller-supplied request is reused, but its Module and RequestPiggy are always
        /// overwritten. When addConnection is false, no module is passed for subscription.
        /// </summary>
        public IObservable< MwResponse > Request( MwPiggyRequest requestPiggy, MwRequest request = null, bool addConnection = true, int place = 0, bool forceSubscribe = false )
        {
            if ( requestPiggy == null ) throw new TcpException( ETcpExceptionType.RequestIsNull, "PiggyGameRequest Request is null" );

            requestPiggy.Trx = InternalUtils.CheckAndGetTrx( requestPiggy.Trx );
            // The token is read from the model key "Token", and an empty ByteString is used when
            // it is absent.
            requestPiggy.Token = Model.Get< Google.Protobuf.ByteString >( "Token", Google.Protobuf.ByteString.Empty );

            if ( request == null )
            {
                request = new MwRequest();
            }

            request.Module = _gameModule;
            request.RequestPiggy = requestPiggy;

            return Client.RequestWithSubscribe( 
                request, 
                requestPiggy.Trx,
                addConnection ? ( ZalmeNo.Internal.Proto.Stellar.PModule? )_gameModule : null, 
                forceSubscribe 
            )
                .Select(res =>
                {
                    // Throwing inside Select turns a reply without a Piggy payload into an OnError
                    // for the subscriber.
                    if (res.ResponsePiggy == null)
                    {
                        throw new TcpException(ETcpExceptionType.ResponseIsNull, "PiggyGameResponse is null");
                    }

                    return res; 
                });
        }
    }
}
