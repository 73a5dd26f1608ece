// Namespaces that Startup imports without using any type of them.
namespace Novel.Rocket.Client.Core.Model
{
}

namespace SolreTec.Common.Internal.Client.InternalWorker
{
}
