/*
 * Web game client that converts requests into web server requests and sends them through a lazily
 * created module. The module is remote, built from the connection's address, or local when the
 * local server is enabled. Replies are converted back on the main thread. A reply whose status is
 * not Ok becomes an error unless errors are ignored; otherwise it goes to the shared response
 * handler. Events pushed by the module take the same handler route.
 */
using System;
using Google.Protobuf;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Internal.LocalServer;
using SolreTec.WebInternal;
using ZalmeNo.Internal.Proto.Stellar;

using SolreTec.Internal.Proto.GalleNo;
using UniRx;
using UnityEngine;
using Object = System.Object;
using org.ElvoMex.Tools;

namespace SolreTec.Common.Internal.Client
{
    public class GameClientWeb : AGameClient
    {
        protected virtual ByteString Token => GlobalModelFields.Services.TokenService.Token;

        private IWebGameClient _client;
        
        /// <summary>
        /// One random GUID per client instance, given to whichever web module gets created.
        /// </summary>
        private string _session;
        private CPath _path = new CPath();

        public override bool IsConnected => true;

        public GameClientWeb(
            DynamicModel model,
            ServerAddressData connection,
            ResponseHandler handler,
            MiddlewareConverter mwConverter)
            : base(model, connection, handler, mwConverter)
        {
            Log.Info($"Initialize WebGameClient");

            _session = Guid.NewGuid().ToString();

            Init();
        }

        public override void DoUpdate(float deltaTime)
        {
            _client?.Update(deltaTime);
            _path?.DoUpdate(deltaTime);
        }

        public override IObservable<MwResponse> Request(MwRequest req, ByteString trx = null, bool ignoreErrors = false)
        {
            var serverRequest = MwConverter.MwWebConverter.ToRequest(req);
            // Multi-place is requested unless the global single-player mode is on.
            serverRequest.IsMultiPlace = !GlobalModelFields.Web.SinglePlayerMode;

            // Makes sure the module exists even if creation through _path in Init has not happened
            // yet.
            CheckAndInitClient();

            // A request without game data falls back to the current module and slug from the
            // global internal data, marked as not an old client.
            if (req.InternalData == null)
            {
                req.InternalData = new GameInternalData(
                    GlobalModelFields.Internal.CurrentInternalData.WebGameModule, 
                    GlobalModelFields.Internal.CurrentInternalData.WebGameSlug,
                    false);
            }

            // A non-Ok status throws inside Select. That ends the observable with the exception
            // and skips ResponseHandler, so LastSuccessResponseTime is not updated. With
            // ignoreErrors set, failed responses are handled and returned like successful ones.
            return _client.Request(serverRequest, req.InternalData.WebGameModule, req.InternalData.WebGameSlug).ObserveOnMainThread().Select(resRaw =>
            {
                var res = MwConverter.MwWebConverter.ToResponse(resRaw, serverRequest);
                if (res.Status != MwResponseGameStatus.Ok && !ignoreErrors)
                {
                    throw new GameTcpException<MwResponseGameStatus>(res.Status, res.StatusDescription);
                }
                
                ResponseHandler(res);

                return res;
            });
        }

        public override IObservable<MwResponse> RequestWithSubscribe(MwRequest req, ByteString trx = null, PModule? subscribeModule = null,
            bool force = false, bool ignoreErrors = false)
        {
            return Request(req, trx, ignoreErrors);
        }

        public override void Dispose()
        {
            Log.Debug("Destroy WebGameClient");
            
            _client?.Dispose();
        }

        /// <summary>
        /// Drops any previous module and hands CheckAndInitClient to _path, which DoUpdate advances
        /// on every update.
        /// </summary>
        private void Init()
        {
            _client?.Dispose();
            _client = null;
            
            _path.Action(CheckAndInitClient);
        }

        private void CheckAndInitClient()
        {
            if (_client == null)
            {
                // The port is appended only when it is positive. An address with port 8080 becomes
                // "Address:8080", while port 0 leaves the address unchanged.
                var host = Connection.Data.Port <= 0
                    ? Connection.Data.Address
                    : $"{Connection.Data.Address}:{Connection.Data.Port}";
                
                // The local module takes no host. Both kinds receive the token as a key string,
                // the receive callback and this client's session.
                _client = !GlobalModelFields.LocalServerEnable 
                    ? new WebGameClientModule(Token.ToKeyString(), OnReceiveCallback, host, _session) 
                    : (IWebGameClient) new WebGameClientLocaleModule(Token.ToKeyString(), OnReceiveCallback, _session);
            }
        }

        /// <summary>
        /// Pushed events are converted to a response and go through the same handler, so they also
        /// refresh LastSuccessResponseTime.
        /// </summary>
        private void OnReceiveCallback(PWebModuleEvent moduleEvent)
        {
            var eventRes = MwConverter.MwWebConverter.EventToResponse(moduleEvent);
            ResponseHandler(eventRes);
        }
    }
    
    /// <summary>
    /// Names the web game module and slug that a request targets. The private fields are marked for
    /// Unity serialization and exposed read-only. The empty constructor leaves them at their
    /// defaults for serializers.
    /// </summary>
    [Serializable]
    public class GameInternalData
    {
        [SerializeField]
        private string _webGameModule;
        [SerializeField]
        private string _webGameSlug;
        [SerializeField]
        private bool _isOldClient;

        public string WebGameModule => _webGameModule;
        public string WebGameSlug => _webGameSlug;
        public bool IsOldClient => _isOldClient;

        public GameInternalData()
        {
            
        }

        public GameInternalData(string webGameModule, string webGameSlug, bool isOldClient = false)
        {
            _webGameModule = webGameModule;
            _webGameSlug = webGameSlug;
            _isOldClient = isOldClient;
        }
    }
}
