using SolreTec;

namespace org.ElvoMex.Tools.EventSystem
{
    // A player's own field name, as CommonUtils.Field (PiggyResponseHandlerModule: place.Field("Stars")).
    public static class PlayerEventExtensions
    {
        public static string Field(this int place, string field) => CommonUtils.Field(place, field);
    }
}
