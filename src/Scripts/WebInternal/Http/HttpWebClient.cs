/*
 * HTTP protobuf client for web-module requests that fills in a missing transaction id and session
 * before the base preparation runs.
 */
using SolreTec.Internal.Proto.GalleNo;
using log4net;
using org.ElvoMex.Internal.Http;
using org.ElvoMex.Internal.Tools;

namespace SolreTec.WebInternal
{
    public class HttpWebClient : HttpProtoClient<PWebModuleRequest, PWebModuleResponse>
    {
        private string _session;
        public HttpWebClient(HttpConfig config, ILog logger, string session, bool cancelAllOnSceneChange = false)
            : base(config, logger, new SimplePacker<PWebModuleRequest>(), new SimpleUnPacker<PWebModuleResponse>(), cancelAllOnSceneChange)
        {
            _session = session;
        }
        
        /// <summary>
        /// Values already set by the caller are kept. A null or empty Trx gets a new GUID string,
        /// and a null or empty Session takes the one given to the constructor.
        /// </summary>
        protected override PWebModuleRequest Prepare(PWebModuleRequest request)
        {
            if(string.IsNullOrEmpty(request.Trx))
            {
                request.Trx = System.Guid.NewGuid().ToString();
            }
            
            if (string.IsNullOrEmpty(request.Session))
            {
                request.Session = _session;
            }

            return base.Prepare(request);
        }
    }
}
