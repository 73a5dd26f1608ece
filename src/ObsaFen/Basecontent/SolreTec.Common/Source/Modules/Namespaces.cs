// Namespaces that CommonUtils imports without using any type of them.
namespace SolreTec.Common.InputSystem
{
}

namespace SolreTec.Common.Proto.Provider
{
}

namespace SolreTec.Common.SystemSrc.States
{
}
