// Stand-in for the LightJson namespace, which the code imports without using any of its types.
namespace LightJson
{
    internal static class ImportedOnly
    {
    }
}
