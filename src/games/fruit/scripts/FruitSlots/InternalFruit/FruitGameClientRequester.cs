/*
 * Builds middleware requests for fruit slot spins and double games. Each request is stamped with a
 * transaction id, the session token from the Model and the players count, then sent through the
 * game client. The response arrives as an observable on the main thread that errors if the
 * expected payload is missing. A null game request produces an errored observable instead of an
 * exception at the call site.
 */
using System;
using System.Linq;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace FruitSlots.InternalFruit
{
    public class FruitGameClientRequester : AGameClientRequester
    {
        /// <summary>
        /// Used as the connection module for the send only when addConnection is true.
        /// </summary>
        private readonly PModule _gameModule = PModule.PGamesFruitSlot;

        public FruitGameClientRequester(DynamicModel model, IGameClient gameClient) : base(model, gameClient)
        {
        }

        public IObservable<MwResponse> Request(
                PInstantFruitSlotGameRequest requestFruit,
                MwRequest request = null,
                bool addConnection = true,
                int place = 0,
                bool forceSubscribe = false)
        {
            if (requestFruit == null)
            {
                // Returning an error observable delivers the failure to subscribers through
                // OnError, like the response checks below.
                return Observable.Throw<MwResponse>(new TcpException(ETcpExceptionType.RequestIsNull, "FruitSlotRequest Request is null"));
            }

            // The same Trx is passed to the client, so the request and the send call use one
            // transaction id.
            requestFruit.Trx = InternalUtils.CheckAndGetTrx(requestFruit.Trx);
            // Falls back to an empty ByteString when the Model holds no token.
            requestFruit.Token = Model.Get<Google.Protobuf.ByteString>("Token", Google.Protobuf.ByteString.Empty);

            // A caller may pass a partly filled MwRequest; module, payload and players count are
            // always overwritten below.
            if (request == null)
                request = new MwRequest();
            request.Module = PModule.PGamesFruitSlot;
            request.RequestFruitSlot = requestFruit;
            request.PlayersCount = GetPlayersCount();

            // Passes _gameModule as the connection module when addConnection is true, and null
            // otherwise.
            return Client.RequestWithSubscribe(request, requestFruit.Trx, addConnection ? _gameModule : (PModule?)null, forceSubscribe, false)
                    .ObserveOnMainThread().Select(res =>
                    {
                        // An exception thrown inside Select reaches subscribers as OnError rather
                        // than escaping to the caller.
                        if (res.ResponseFruit == null)
                        {
                            throw new TcpException(ETcpExceptionType.ResponseIsNull, "InstantFruitSlotResponse is null");
                        }
                        return res;
                    });
        }

        public IObservable<MwResponse> Request(
                PDoubleGameRequest requestDouble,
                MwRequest request = null,
                bool addConnection = false,
                int place = 0,
                bool forceSubscribe = false)
        {
            if (requestDouble == null)
            {
                return Observable.Throw<MwResponse>(new TcpException(ETcpExceptionType.RequestIsNull, "DoubleGameRequest Request is null"));
            }

            // The same stamping steps as the spin request, applied to the double game payload.
            requestDouble.Trx = InternalUtils.CheckAndGetTrx(requestDouble.Trx);
            requestDouble.Token = Model.Get<Google.Protobuf.ByteString>("Token", Google.Protobuf.ByteString.Empty);

            if (request == null)
                request = new MwRequest();

            request.Module = PModule.PGamesDouble;
            request.RequestDouble = requestDouble;
            request.PlayersCount = GetPlayersCount();
            // PlaceId is set only for positive values; otherwise the caller's request keeps
            // whatever value it already had.
            if (place > 0)
            {
                request.PlaceId = place;
            }

            // Unlike the spin request, the double game uses the plain Request call, with no
            // subscription or connection module.
            return Client.Request(request, requestDouble.Trx).ObserveOnMainThread().Select(res =>
            {
                if (res.ResponseDouble == null)
                {
                    throw new TcpException(ETcpExceptionType.ResponseIsNull, "DoubleGameResponse is null");
                }
                return res;
            });
        }

        private int GetPlayersCount()
        {
            return Model.GetInt("PlayersCount");
        }
    }
}
