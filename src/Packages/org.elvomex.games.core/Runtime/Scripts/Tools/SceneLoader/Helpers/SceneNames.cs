/*
 * Holds scene-name constants for loading scenes by name.
 */
namespace org.ElvoMex.Tools.SceneLoader.Helpers
{
    public static class SceneNames
    {
        public const string ScreenSelector = "ScreenSelector";
    }
}
