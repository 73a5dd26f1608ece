/*
 * A scene server for web-module requests that also pushes module events; subclasses may override
 * the empty Awake.
 */
using SolreTec.Internal.Proto.GalleNo;

namespace SolreTec.Common.Internal.LocalServer
{
    public abstract class AWebGameLocalServer : ALocalServer<PWebModuleEvent>
    {
        protected virtual void Awake()
        {
        }

        public abstract PWebModuleResponse RequestHandle(PWebModuleRequest request);
    }
}
