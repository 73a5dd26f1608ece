/*
 * Three quality levels. In declaration order, Low is 0, Medium 1 and High 2.
 */
namespace SolreTec.Common.Tools
{
    public enum EQualityType
    {
        Low,
        Medium,
        High
    }
}
