namespace SolreTec.Common.Internal.Middleware
{
    // Imported with `using static` (ASPPiggyBase); none of its members are used.
    public static class MwHelper
    {
    }
}
