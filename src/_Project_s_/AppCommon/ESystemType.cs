/*
 * Names the platform kinds a running system can be classed as.
 */
namespace SolreTec.Common.SystemSrc
{
    public enum ESystemType
    {
        Undefined,
        Win,
        N200,
        Mac,
        Lin
    }
}
