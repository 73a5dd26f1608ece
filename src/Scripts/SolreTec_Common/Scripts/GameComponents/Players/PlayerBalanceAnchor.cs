/*
 * Publishes this transform into Model under "P" + index + "BalanceAnchor" (index 1 gives
 * "P1BalanceAnchor") whenever Index is set or the object is enabled.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using SolreTec.Common.Tools.Indexing;
namespace SolreTec.Common.GameComponents.Players
{
    public class PlayerBalanceAnchor : MonoBehaviourPath, IIndexed
    {
        private int _index;

        public int Index
        {
            get => _index;
            set
            {
                _index = value;
                Refresh();
            }
        }

        private void Refresh()
        {
            
            Model.Set($"{"P"}{_index}{"BalanceAnchor"}", this.transform);
            
        }

        private void OnEnable()
        {
            Refresh();
            Path.StopPath();
            // Publishes again 0.1 s after enabling, on top of the immediate call.
            Path.Wait(0.1f).Action(Refresh);
        }
    }
}
