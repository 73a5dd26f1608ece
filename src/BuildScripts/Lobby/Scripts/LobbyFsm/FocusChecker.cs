/*
 * Logs each application focus change and stores the new state as OnApplicationFocus in the global
 * model.
 */
using UnityEngine;

namespace SolreTec.Lobby {
    public class FocusChecker : MonoBehaviour {
        private void OnApplicationFocus(bool hasFocus) {
            org.ElvoMex.Core.Log.Info("Focused = " + hasFocus);
            org.ElvoMex.Core.Settings.GlobalModel.Set("OnApplicationFocus", hasFocus);
        }
    }
}
