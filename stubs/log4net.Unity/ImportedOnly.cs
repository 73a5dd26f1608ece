// Stand-in for log4uni's namespaces log4net.Unity and log4net.Unity.Config, which the code
// imports without using any of their types.
namespace log4net.Unity
{
    internal static class ImportedOnly
    {
    }
}

namespace log4net.Unity.Config
{
    internal static class ImportedOnly
    {
    }
}
