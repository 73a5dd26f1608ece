namespace SolreTec.Common.Tools.Indexing
{
    // The player's own event and field names, as CommonUtils.Event and CommonUtils.Field.
    public static class IndexedExtensions
    {
        public static string Event(this int index, string nameEvent) => CommonUtils.Event(index, nameEvent);

        public static string Field(this int index, string field) => CommonUtils.Field(index, field);
    }
}
