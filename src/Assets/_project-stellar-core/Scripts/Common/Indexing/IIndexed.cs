namespace SolreTec.Common.Tools.Indexing
{
    // A component bound to one player place; the owner hands the index down to it.
    public interface IIndexed
    {
        int Index { set; }
    }
}
