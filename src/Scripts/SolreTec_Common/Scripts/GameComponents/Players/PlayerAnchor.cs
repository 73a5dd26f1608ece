/*
 * Publishes this transform into Model under a key built from "P", the index and "Anchor", and
 * renames the GameObject after its parent and index. It republishes on enable and once more 0.1 s
 * later.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using SolreTec.Common.Tools.Indexing;
namespace SolreTec.Common.GameComponents.Players
{
    public class PlayerAnchor : MonoBehaviourPath, IIndexed
    {
        private int _index;

        public int Index
        {
            get => _index;
            set
            {
                _index = value;
                
                // For index 2 the key is "P2Anchor".
                Model.Set($"{"P"}{_index}{"Anchor"}", this.transform);

                // Requires a parent; a parent named "Seat" with index 2 gives "Seat_anchor_P2".
                this.gameObject.name = $"{this.transform.parent.name}_anchor_P{Index}";
            }
        }

        private void OnEnable()
        {
            Refresh();
            Path.StopPath();
            Path.Wait(0.1f).Action(Refresh);
        }

        private void Refresh()
        {
            // Self-assignment reruns the setter's side effects without changing the index.
            Index = Index;
        }
    }
}
