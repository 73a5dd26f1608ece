/*
 * Publishes this object's transform into the model as the wheel anchor for its player index and
 * names the object after that index.
 */
using SolreTec.Common.Tools.Indexing;
using org.ElvoMex.Core;

using UnityEngine;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    public class PlayerPanelWheelAnchor : MonoBehaviourPath, IIndexed
    {
        private int _index;
        public int Index
        {
            get => _index;
            set
            {
                // With index 2 the key is "P2PanelWheelAnchor" and the name is "wheel_anchor_P2".
                _index = value;
                Settings.Model.Set($"P{_index}PanelWheelAnchor", transform);
                gameObject.name = $"wheel_anchor_P{Index}";
            }
        }

        private void OnEnable()
        {
            Refresh();
            Path.StopPath();
            // Refresh runs at once and again 0.1 s later, after stopping any step still on Path.
            Path.Wait(0.1f).Action(Refresh);
        }

        private void Refresh()
        {
            // The self-assignment reruns the setter's side effects.
            Index = Index;
        }
    }
}
