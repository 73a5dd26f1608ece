/*
 * Two kinds of TCP error: a null request or a null response.
 */
namespace SolreTec.Common.Internal.Client
{
    public enum ETcpExceptionType
    {
        RequestIsNull,
        ResponseIsNull
    }
}
