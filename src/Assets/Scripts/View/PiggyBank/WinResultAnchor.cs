/*
 * Publishes this object's transform into the Model under "WinResultAnchor" on Start so other code
 * can read it.
 */
using static org.ElvoMex.Core.Settings;
using UnityEngine;

namespace SolreTec.Piggy.Views.PiggyBank
{
    public class WinResultAnchor : MonoBehaviour
    {
        private void Start()
        {
            Model.Set("WinResultAnchor", transform);
        }
    }
}
