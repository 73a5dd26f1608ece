/*
 * Gives a lone hammer place index 1, the first place HammersListView assigns.
 */
using UnityEngine;

namespace SolreTec.Piggy.Views.Hammers {
  public class HammerSoloIniter : MonoBehaviour {
    [SerializeField]
    private HammerView _hammer;

    void Start() {
      _hammer.Index = 1;
    }
  }
}
