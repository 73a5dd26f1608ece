/*
 * Serves the TCP client interface without a network. The converter factory is called on every use
 * to get a MiddlewareConverter, which turns the request into a server request. The
 * AGameLocalServer found in the scene handles that request synchronously, and the converter turns
 * the reply back. Server pushes reach OnReceiveResponse through the link, which stays subscribed
 * to whichever server Find last saw. Dispose detaches it.
 */
using System;
using log4net;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace SolreTec.Common.Internal.LocalServer
{
    // The local variant of GameTcpClient: requests go to the AGameLocalServer in the scene.
    public class GameTcpClientLocal : IGameTcpClient<MwRequest, MwResponse>
    {
        private readonly Func<MiddlewareConverter> _converterFunc;
        private readonly LocalServerLink<AGameLocalServer, PClientResponse> _server;

        public bool IsFirstRequestAfterConnect { get; set; } = true;
        public Action<MwResponse> OnReceiveResponse { private get; set; }
        public string TcpIp => null;
        public TcpStats TcpStats { get; } = new TcpStats(100, 30);

        public GameTcpClientLocal(Func<MiddlewareConverter> converterFunc)
        {
            _converterFunc = converterFunc;
            _server = new LocalServerLink<AGameLocalServer, PClientResponse>(OnReceiveEvent);
        }

        public void Init(TcpConfig config, ILog logger)
        {
            IsFirstRequestAfterConnect = true;
        }

        public bool IsConnected()
        {
            // Connected means a server exists in the scene right now; the lookup also moves the
            // event subscription to that server.
            return _server.Find() != null;
        }

        public IObservable<MwResponse> Send(MwRequest request)
        {
            // Defer runs Handle only on subscribe, so a missing server reaches the subscriber as
            // OnError instead of being thrown from Send. The result is delivered on the main
            // thread.
            return Observable.Defer(() => Observable.Return(Handle(request))).ObserveOnMainThread();
        }

        public void Update(float time)
        {
        }

        public void Dispose()
        {
            _server.Release();
        }

        private MwResponse Handle(MwRequest request)
        {
            var server = _server.Find();

            if (server == null)
            {
                throw new InvalidOperationException("No local game server in the scene");
            }

            var converter = _converterFunc();
            var serverRequest = converter.ToRequest(request);
            var response = server.RequestHandle(serverRequest);
            // The response's Trx is overwritten with the converted request's, whatever the server
            // put there.
            response.Trx = serverRequest.Trx;

            return converter.ToResponse(response);
        }

        private void OnReceiveEvent(PClientResponse response)
        {
            OnReceiveResponse?.Invoke(_converterFunc().ToResponse(response));
        }
    }
}
