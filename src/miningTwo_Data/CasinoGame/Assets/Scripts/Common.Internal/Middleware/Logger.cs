namespace SolreTec.Common.Internal.Middleware
{
    // Named by a using alias (SDisconnect); none of its members are used.
    public static class Logger
    {
    }
}
