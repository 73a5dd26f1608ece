using System;
using SolreTec.Internal.Proto.GalleNo;
using SolreTec.WebInternal;
using UniRx;

namespace SolreTec.Common.Internal.LocalServer
{
    // The local variant of WebGameClientModule: requests go to the AWebGameLocalServer in the scene.
    public class WebGameClientLocaleModule : IWebGameClient
    {
        private readonly string _token;
        private readonly string _session;
        private readonly Action<PWebModuleEvent> _onReceiveCallback;
        private AWebGameLocalServer _server;

        public WebGameClientLocaleModule(string token, Action<PWebModuleEvent> onReceiveCallback, string session)
        {
            _token = token;
            _onReceiveCallback = onReceiveCallback;
            _session = session;
        }

        public IObservable<PWebModuleResponse> Request(PWebModuleRequest gameRequest, string gameModule, string gameSlug)
        {
            return Observable.Defer(() => Observable.Return(Handle(gameRequest, gameSlug))).ObserveOnMainThread();
        }

        public void Update(float time)
        {
        }

        public void Dispose()
        {
            SetServer(null);
        }

        public void ResetConnect()
        {
        }

        public void DisposeGameModules()
        {
        }

        private PWebModuleResponse Handle(PWebModuleRequest request, string gameSlug)
        {
            if (string.IsNullOrEmpty(request.Trx))
            {
                request.Trx = Guid.NewGuid().ToString();
            }

            if (string.IsNullOrEmpty(request.Session))
            {
                request.Session = _session;
            }

            if (string.IsNullOrEmpty(request.Token))
            {
                request.Token = _token;
            }

            if (string.IsNullOrEmpty(request.Game))
            {
                request.Game = gameSlug;
            }

            var server = UnityEngine.Object.FindObjectOfType<AWebGameLocalServer>();
            SetServer(server);

            if (server == null)
            {
                throw new InvalidOperationException("No local web server in the scene");
            }

            try
            {
                return server.RequestHandle(request);
            }
            catch (Exception e)
            {
                // As the web server does: the error text goes back in the response for the converters to map.
                return new PWebModuleResponse { Trx = request.Trx, Code = 400, Error = e.Message };
            }
        }

        private void SetServer(AWebGameLocalServer server)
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

        private void OnReceiveEvent(PWebModuleEvent moduleEvent)
        {
            _onReceiveCallback?.Invoke(moduleEvent);
        }
    }
}
