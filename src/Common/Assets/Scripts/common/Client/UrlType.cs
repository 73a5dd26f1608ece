/*
 * Three kinds of URL: production, TCP and HTTP.
 */
namespace SolreTec.Common.Internal.Client
{
    public enum UrlType
    {
        Production,
        Tcp,
        Http
    }
}
