/*
 * Base for response handler modules. Each module receives the shared dynamic model and an Order
 * value through its constructor, and reacts to a whole MwResponse in ResponseHandle.
 */
using log4net;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;

namespace SolreTec.Common.Internal.Client
{
    public abstract class AResponseHandlerModule
    {
        protected DynamicModel Model { get; }

        public int Order { get; }

        protected ILog Log = LogManager.GetLogger("Internal");

        protected AResponseHandlerModule(DynamicModel model, int order)
        {
            Model = model;
            Order = order;
        }

        public abstract void ResponseHandle(MwResponse clientResponse);
    }
}
