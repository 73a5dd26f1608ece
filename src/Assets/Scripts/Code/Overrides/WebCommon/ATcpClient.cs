/*
 * Sends PWebModuleRequest messages and receives PWebModuleEvent messages over a websocket
 * transport through the base requester. Each received event is forwarded through
 * OnReceiveResponse, and pings use whatever request the optional factory builds.
 */
using System;
using Google.Protobuf;
using org.ElvoMex.Internal;
using org.ElvoMex.Internal.Tools;
using org.ElvoMex.Internal.Transports;
using SolreTec.Internal.Proto.GalleNo;

namespace SolreTec.WebInternal {
    public class WebTcpClient : ClientRequester<PWebModuleRequest, PWebModuleEvent> {
        public Action<PWebModuleEvent> OnReceiveResponse { get; set; }
        
        private Func<PWebModuleRequest> _pingRequestFunc;

        public WebTcpClient(Func<PWebModuleRequest> pingRequestFunc = null) : base(new SimplePacker<PWebModuleRequest>(), new SimpleUnPacker<PWebModuleEvent>(), new WebsocketTransport() ) {
            _pingRequestFunc = pingRequestFunc;
            this.OnReceive = UnpackResponse;
        }

        protected override ByteString GetTrx(PWebModuleRequest request) {
            // Request.Trx must be a GUID string, or Guid.Parse throws; the id is sent as its 16
            // raw bytes.
            return ByteString.CopyFrom(Guid.Parse(request.Trx).ToByteArray());
        }

        protected override ByteString GetTrx(PWebModuleEvent response) {
            // Events report no transaction id.
            return null;
        }

        protected override void SetExpiredStatus(PWebModuleEvent response) {
            //DO nothing
        }

        /// <summary>
        /// Without a factory this yields null.
        /// </summary>
        protected override PWebModuleRequest PingRequest => _pingRequestFunc?.Invoke();

        public IObservable<PWebModuleEvent> Send(PWebModuleRequest request) {
            return ObservableSend(request);
        }

        private void UnpackResponse(PWebModuleEvent response) {
            OnReceiveResponse?.Invoke(response);
        }
    }

}
