// Namespaces that callers import (PiggyResponseHandlerModule, APiggyStateBehaviour, ASPPiggyBase,
// MiddlewareWebConverterPlinko) without using any type of them.
namespace SolreTec.Common.Internal.Middleware.Common
{
}

namespace SolreTec.Common.Internal.Middleware.Data
{
}

namespace SolreTec.Common.Internal.Middleware.Entities
{
}

namespace SolreTec.Common.Internal.Middleware.Storage
{
}
