/*
 * Serves the web game client interface in process. Each request has its empty trx, session, token
 * and game filled in, and is then handed to the AWebGameLocalServer found in the scene. Server
 * events go to the constructor's callback through the link, which Dispose releases. The module
 * name passed to Request is not used, and ResetConnect and DisposeGameModules do nothing.
 */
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
        private readonly LocalServerLink<AWebGameLocalServer, PWebModuleEvent> _server;

        public WebGameClientLocaleModule(string token, Action<PWebModuleEvent> onReceiveCallback, string session)
        {
            _token = token;
            _onReceiveCallback = onReceiveCallback;
            _session = session;
            _server = new LocalServerLink<AWebGameLocalServer, PWebModuleEvent>(OnReceiveEvent);
        }

        public IObservable<PWebModuleResponse> Request(PWebModuleRequest gameRequest, string gameModule, string gameSlug)
        {
            // Deferred, so Handle runs on subscription and a missing server becomes an error of
            // the observable; results arrive on the main thread.
            return Observable.Defer(() => Observable.Return(Handle(gameRequest, gameSlug))).ObserveOnMainThread();
        }

        public void Update(float time)
        {
        }

        public void Dispose()
        {
            _server.Release();
        }

        public void ResetConnect()
        {
        }

        public void DisposeGameModules()
        {
        }

        private PWebModuleResponse Handle(PWebModuleRequest request, string gameSlug)
        {
            // Only empty fields are filled, so any value the caller set is kept. A new GUID gives
            // each such request its own trx.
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

            var server = _server.Find();

            // A missing server is not turned into a 400 response: it is thrown outside the try and
            // reaches the subscriber as an error.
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

        private void OnReceiveEvent(PWebModuleEvent moduleEvent)
        {
            _onReceiveCallback?.Invoke(moduleEvent);
        }
    }
}
