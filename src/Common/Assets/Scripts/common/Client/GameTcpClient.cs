/*
 * A game TCP client that converts between the middleware MwRequest and MwResponse and the wire
 * PClientRequest and PClientResponse. It fetches the converter from _converterFunc on each use.
 * Send converts the request, sends it through the base requester and converts each answer back.
 * Pushes reach OnReceiveResponse on the main thread. The trx overrides give the base class each
 * message's transaction id, and an expired request gets an error status filled in.
 */
using System;
using Google.Protobuf;
using org.ElvoMex.Internal;
using org.ElvoMex.Internal.Tools;
using org.ElvoMex.Internal.Transports;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace SolreTec.Common.Internal.Client
{
    public class GameTcpClient : ClientRequester<PClientRequest, PClientResponse>, IGameTcpClient<MwRequest, MwResponse>
    {
        private readonly Func<MwRequest> _pingRequestFunc;
        private readonly Func<MiddlewareConverter> _converterFunc;

        public Action<MwResponse> OnReceiveResponse { private get; set; }

        public GameTcpClient(Func<MwRequest> pingRequestFunc, Func<MiddlewareConverter> converterFunc)
            : base(new PacketPacker<PClientRequest>(), new PacketUnPacker<PClientResponse>(), new NativeTcpTransport())
        {
            _pingRequestFunc = pingRequestFunc;
            _converterFunc = converterFunc;
            // Pushes arrive on the socket's reader thread; they are handled on the main thread, in order.
            OnReceive = response => Observable.Return(response)
                .ObserveOnMainThread()
                .Subscribe(push => OnReceiveResponse?.Invoke(_converterFunc().ToResponse(push)));
        }

        /// <summary>
        /// Built anew on every read, from the current ping function and converter.
        /// </summary>
        protected override PClientRequest PingRequest => _converterFunc().ToRequest(_pingRequestFunc());

        public IObservable<MwResponse> Send(MwRequest request)
        {
            return ObservableSend(_converterFunc().ToRequest(request))
                .Select(response => _converterFunc().ToResponse(response));
        }

        protected override ByteString GetTrx(PClientRequest request) => request.Trx;

        protected override ByteString GetTrx(PClientResponse response) => response.Trx;

        // A request left without an answer gets an error answer of its own.
        protected override void SetExpiredStatus(PClientResponse response)
        {
            // Marks the response the base class passes in as an error with a timeout description.
            response.Status = PStatus.Error;
            response.StatusDescription = "Request timeout";
        }
    }
}
