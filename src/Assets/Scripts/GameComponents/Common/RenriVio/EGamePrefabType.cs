/*
 * Declares an enum with no members, so it names no prefab types.
 */
namespace SolreTec.Common.RenriVio
{
    public enum EGamePrefabType
    {
    }
}
