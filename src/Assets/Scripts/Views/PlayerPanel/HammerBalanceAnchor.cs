/*
 * Registers its transform in the model under its place's key whenever Index is set, on enable and
 * again 0.1 s after enable, renaming the object to match.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;

namespace SolreTec.Piggy.Views.PlayerPanel {
  public class HammerBalanceAnchor : MonoBehaviourPath, IIndexed {
    private int _index;

    public int Index {
      get => _index;
      set {
        _index = value;
        Refresh();
      }
    }

    private void Refresh() {
      Model.Set($"P{_index}HammerBalanceAnchor", transform);
      gameObject.name = $"hammer_balance_anchor_P{Index}";
    }
    
    private void OnEnable() {
      Refresh();
      Path.StopPath();
      Path.Wait(0.1f).Action(Refresh);
    }
  }
}
