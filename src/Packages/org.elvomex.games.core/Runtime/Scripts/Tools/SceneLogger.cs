/*
 * Logs the move from the active scene to the named one, then loads it in single mode, replacing
 * the open scenes.
 */
using org.ElvoMex.Core;
using UnityEngine.SceneManagement;

namespace org.ElvoMex.Tools
{
    public static class SceneLogger
    {
        public static void ChangeScene(string sceneName)
        {
            Log.Info($"Change scene {SceneManager.GetActiveScene().name} -> {sceneName}");
            SceneManager.LoadScene(sceneName);
        }
    }
}
