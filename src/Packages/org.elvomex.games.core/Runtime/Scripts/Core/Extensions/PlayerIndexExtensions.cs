using SolreTec;

namespace org.ElvoMex.Core.Extensions
{
    // A player's own field name, as CommonUtils.Field.
    public static class PlayerIndexExtensions
    {
        public static string Field(this int playerIndex, string field) => CommonUtils.Field(playerIndex, field);
    }
}
