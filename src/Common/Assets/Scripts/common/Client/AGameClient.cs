/*
 * Base for game clients. It keeps the dynamic model, the server address, the converter and an
 * optional response handler, and leaves transport, updates and sending requests to subclasses.
 * Subclasses pass each response they accept to ResponseHandler, which records the time of the last
 * successful response in the model and then forwards the response to the handler.
 */
using System;
using log4net;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using Google.Protobuf;
using org.ElvoMex.Tools;

namespace SolreTec.Common.Internal.Client
{
    public abstract class AGameClient : IGameClient
    {
        private ILog _log = LogManager.GetLogger("Internal");
        private ResponseHandler _handler;
        private MiddlewareConverter _mwConverter;
        private ServerAddressData _connection;
        private DynamicModel _model;
        
        public abstract bool IsConnected { get; }

        protected MiddlewareConverter MwConverter => _mwConverter;
        protected ServerAddressData Connection => _connection;
        protected DynamicModel Model => _model;
        protected ILog Log => _log;

        public AGameClient(DynamicModel model, ServerAddressData connection, ResponseHandler handler, MiddlewareConverter mwConverter)
        {
            _model = model;
            _handler = handler;
            _mwConverter = mwConverter;
            _connection = connection;
        }
        
        public abstract void Dispose();
        
        public abstract void DoUpdate(float deltaTime);
        
        public abstract IObservable<MwResponse> Request(MwRequest req, ByteString trx = null, bool ignoreErrors = false);
        
        public abstract IObservable<MwResponse> RequestWithSubscribe(MwRequest req, ByteString trx = null,
            PModule? subscribeModule = null, bool force = false, bool ignoreErrors = false);

        /// <summary>
        /// Subclasses call this for every response they accept. The UTC timestamp is written before
        /// the handler runs. A null handler is allowed, in which case only the timestamp changes.
        /// </summary>
        protected void ResponseHandler(MwResponse response)
        {
            Model.Set("LastSuccessResponseTime", DateTime.UtcNow);
            _handler?.ResponseHandle(response);
        }
    }
}
