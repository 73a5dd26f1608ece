/*
 * A scene server that answers client requests in process and pushes responses as events.
 */
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.LocalServer
{
    public abstract class AGameLocalServer : ALocalServer<PClientResponse>
    {
        public abstract PClientResponse RequestHandle(PClientRequest request);
    }
}
