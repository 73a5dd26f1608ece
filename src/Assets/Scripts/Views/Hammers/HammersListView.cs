/*
 * Numbers the configured hammers by position: the hammer at array slot i gets Index i + 1, so
 * places start at 1.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SolreTec.Piggy.Views.Hammers {
  public class HammersListView : MonoBehaviour {
    [SerializeField]
    private HammerView[] _hammers;

    public IReadOnlyList<HammerView> Hammers => _hammers;

    void Start() {
      for (var i = 0; i < _hammers.Length; i++) {
        var hammerIndex = i;
        var place = (i+1);
        _hammers[hammerIndex].Index = place;
      }
    }
  }
}
