namespace org.ElvoMex.Tools
{
    public static class Constants
    {
        // The event that DynamicModel.Set raises when the field changes.
        public static string OnChanged(string field) => "On" + field + "Changed";
    }
}
