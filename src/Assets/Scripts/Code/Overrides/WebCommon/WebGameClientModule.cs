/*
 * Connects a game client to the backend through three channels: an HTTP client for requests, an
 * event websocket opened in the constructor, and a generator websocket opened or dropped whenever
 * an HTTP response carries generator info. Each settings property is read from the global model on
 * every access, with a fallback value. Events from both sockets go to the constructor's callback.
 * Update must be called regularly to drive the sockets, and Dispose closes the generator socket,
 * then the event socket, then the HTTP client.
 */
using System;
using SolreTec.Internal.Proto.GalleNo;
using UniRx;
using UnityEngine;
using Settings = org.ElvoMex.Core.Settings;

namespace SolreTec.WebInternal {
    public class WebGameClientModule : IWebGameClient {
        public string Token;
        
        private HttpWebClient _httpClient;
        private WebTcpClient _generatorClient;
        private WebTcpClient _eventClient;

        private string _clientBaseUrl;
        private string _session;
        private Action<PWebModuleEvent> _onReceiveCallback;

        protected string Currency => Settings.GlobalModel.GetString("Currency", "FUN");
        protected int Dkf => Settings.GlobalModel.GetInt("Dkf", 1);
        protected string BillingName => Settings.GlobalModel.GetString("BillingName", "demobill");
        protected string ApiPath => Settings.GlobalModel.GetString("ApiPath", "v1/api");
        protected string WsPrefix => Settings.GlobalModel.GetString("WsPrefix", "");
        protected bool IsTcpEnable => Settings.GlobalModel.GetBool("IsTcpEnable", true);
        protected bool IsDebugMode => Settings.GlobalModel.GetBool("IsDebugMode", true);

        protected log4net.ILog Logger = log4net.LogManager.GetLogger("Internal");

        public WebGameClientModule(string token, Action<PWebModuleEvent> onReceiveCallback, string clientBaseUrl = null, string session = null) {
            // Without a session id a fresh GUID is used; it is reused when ResetConnect rebuilds
            // the HTTP client.
            if (string.IsNullOrEmpty(session)) {
                session = Guid.NewGuid().ToString();
            }

            _session = session;
            Token = token;
            this._onReceiveCallback = onReceiveCallback;
            this._clientBaseUrl = clientBaseUrl;
            Logger.Info($"<color=blue>Base URL: {this._clientBaseUrl}</color>");
            InitHttpClient();

            // The event socket opens regardless of IsTcpEnable, which only gates the generator
            // socket.
            CheckAndInitClient(ref _eventClient, $"/v1/events/{this.BillingName}/{Token}");
        }
        
        public virtual IObservable<PWebModuleResponse> Request(PWebModuleRequest gameRequest, string gameModule,  string gameSlug) {
            return _httpClient
                .Request(PrepareRequest(gameRequest, gameSlug), gameModule)
                .Select(res => {
                    // Runs for each response as it passes through, so subscribers get it after the
                    // generator socket is set up; an empty GeneratorWsUrl disposes that socket.
                    if (IsTcpEnable && res.GeneratorInfo != null) {
                        CheckAndInitClient(ref _generatorClient, res.GeneratorInfo.GeneratorWsUrl);
                    }

                    return res;
                });
        }

        private void CheckAndInitClient(ref WebTcpClient client, string wsUrl) {
            if (string.IsNullOrEmpty(wsUrl)) {
                TryDisposeTcpClient(ref client);
                return;
            }
            // The prefix is added before TryInitTcpClient compares paths, so the check matches the
            // path stored in the config; "/ws" plus "/v1/events/demobill/t1" gives
            // "/ws/v1/events/demobill/t1".
            TryInitTcpClient(ref client, WsPrefix + wsUrl);
        }
        

        public virtual void Update(float time) {
            _generatorClient?.Update(time);
            _eventClient?.Update(time);
        }

        public virtual void Dispose() {
            DisposeGameModules();
            TryDisposeTcpClient(ref _eventClient);
            _httpClient?.Dispose();
        }

        public void DisposeGameModules() {
            TryDisposeTcpClient(ref _generatorClient);
        }

        /// <summary>
        /// Keeps the event socket and session but rebuilds the HTTP client from current settings.
        /// </summary>
        public void ResetConnect() {
            DisposeGameModules();
            InitHttpClient();
        }
        
        
        protected virtual org.ElvoMex.Tools.Internal.TcpConfig GetTcpConfig(string wsPath) {
            // Pings every 2000 ms; the debug URL is the client base URL and may be null.
            return new org.ElvoMex.Tools.Internal.TcpConfig() {
                WebSocketPath = wsPath,
                WebSocketDebugUrl = _clientBaseUrl,
                PingTimeLoopMs = 2000,
                DebugMode = IsDebugMode,
                InsertLenghtToPacket = 0,
                SendTimeoutMs = 0
            };
        }
        
        private void InitHttpClient() {
            string actualUrl = Application.absoluteURL;
            // A non-empty base URL replaces the page address; with default settings
            // "/v1/api/demobill/" follows its base.
            actualUrl = !string.IsNullOrEmpty(_clientBaseUrl) ? _clientBaseUrl : actualUrl;
            var httpConfig = new org.ElvoMex.Internal.Http.HttpConfig() {
                Url = org.ElvoMex.Internal.Transports.WebHelper.GetBaseUrl(actualUrl) + "/" + ApiPath + "/" + BillingName + "/",
                Debug = IsDebugMode
            };
            // The previous client is disposed before it is replaced, so only one exists at a time.
            _httpClient?.Dispose();
            _httpClient = new HttpWebClient(httpConfig, log4net.LogManager.GetLogger("HTTP"), _session, true);
        }

        private void TryInitTcpClient(ref WebTcpClient client, string path, bool force = false) {
            var isPathEqual = client?.Config?.WebSocketPath == path;

            // A client that is connected on the same path is left alone; otherwise an existing
            // client is re-initialised in place, or a new one is created and wired to the
            // callback.
            if (!force && client != null && client.IsConnected() && isPathEqual) return;
            
            Logger.Info($"Init ws client on {path}");
            
            if (client == null) {
                client = new WebTcpClient()
                {
                    OnReceiveResponse = OnReceiveResponse
                };
            }

            client.Init(GetTcpConfig(path), Logger);
        }
        private void OnReceiveResponse(PWebModuleEvent response) {
            _onReceiveCallback?.Invoke(response);
        }

        private void TryDisposeTcpClient(ref WebTcpClient client) {
            if (client == null) return;
            
            Logger.Info("Dispose ws client");
            client.Dispose();
            // Clearing the field through ref lets later checks treat the socket as absent.
            client = null;
        }
        
        /// <summary>
        /// Changes and returns the same request object, filling Token, Currency and Game only when
        /// they are empty.
        /// </summary>
        private PWebModuleRequest PrepareRequest(PWebModuleRequest request, string gameSlug) {
            if (string.IsNullOrEmpty(request.Token)) {
                request.Token = Token;
            }
            if (string.IsNullOrEmpty(request.Currency)) {
                request.Currency = Currency;
            }
            if (string.IsNullOrEmpty(request.Game)) {
                request.Game = gameSlug;
            }
            // Dkf is always overwritten from settings.
            request.Dkf = (uint) Dkf;
            
            return request;
        }
    }
}
