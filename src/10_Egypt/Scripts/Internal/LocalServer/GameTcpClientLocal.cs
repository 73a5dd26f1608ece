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
        private AGameLocalServer _server;

        public bool IsFirstRequestAfterConnect { get; set; } = true;
        public Action<MwResponse> OnReceiveResponse { private get; set; }
        public string TcpIp => null;
        public TcpStats TcpStats { get; } = new TcpStats(100, 30);

        public GameTcpClientLocal(Func<MiddlewareConverter> converterFunc)
        {
            _converterFunc = converterFunc;
        }

        public void Init(TcpConfig config, ILog logger)
        {
            IsFirstRequestAfterConnect = true;
        }

        public bool IsConnected()
        {
            return FindServer() != null;
        }

        public IObservable<MwResponse> Send(MwRequest request)
        {
            return Observable.Defer(() => Observable.Return(Handle(request))).ObserveOnMainThread();
        }

        public void Update(float time)
        {
        }

        public void Dispose()
        {
            SetServer(null);
        }

        private MwResponse Handle(MwRequest request)
        {
            var server = FindServer();

            if (server == null)
            {
                throw new InvalidOperationException("No local game server in the scene");
            }

            var converter = _converterFunc();
            var serverRequest = converter.ToRequest(request);
            var response = server.RequestHandle(serverRequest);
            response.Trx = serverRequest.Trx;

            return converter.ToResponse(response);
        }

        private AGameLocalServer FindServer()
        {
            SetServer(UnityEngine.Object.FindObjectOfType<AGameLocalServer>());
            return _server;
        }

        private void SetServer(AGameLocalServer server)
        {
            if (server == _server)
            {
                return;
            }

            if (_server != null)
            {
                _server.OnReceiveEvent -= OnReceiveEvent;
            }

            _server = server;

            if (_server != null)
            {
                _server.OnReceiveEvent += OnReceiveEvent;
            }
        }

        private void OnReceiveEvent(PClientResponse response)
        {
            OnReceiveResponse?.Invoke(_converterFunc().ToResponse(response));
        }
    }
}
