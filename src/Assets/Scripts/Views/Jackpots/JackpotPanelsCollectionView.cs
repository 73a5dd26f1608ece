/*
 * Fills a fixed set of jackpot panels from the model's Jackpots list whenever it changes. Panels
 * whose image name matches a jackpot name claim that jackpot first. The rest get the remaining
 * jackpots sorted by id, with the largest accumulated amount moved to the first panel when enabled
 * and that panel is free. Panels left without a jackpot are hidden, and an empty or missing list
 * hides every panel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using org.ElvoMex.Core;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;

namespace SolreTec.Piggy.Views.Jackpot {
  public class JackpotPanelsCollectionView : Binder {
    [SerializeField]
    private bool _setBiggerJackpotAtCenter = true;
    [SerializeField]
    private JackpotPanelView[] _jackpotPanels;

    /// <summary>
    /// Updates within 5 s after this time are dropped; BindOnStart sets it 10 s in the past so the
    /// first update passes.
    /// </summary>
    private DateTime _lockTime = DateTime.Now;

    private readonly List<PEventJackpot> _jackpotsToShow = new();
    private readonly List<PEventJackpot> _sortedJackpotsToShow = new();
    private readonly List<JackpotPanelView> _jackpotPanelsToShow = new();

    protected override void BindOnStart() {
      base.BindOnStart();
      _lockTime = DateTime.Now.Subtract(TimeSpan.FromSeconds(10));
      AutoBind("OnJackpotsChanged", new Action(UpdateList));
      UpdateList();
    }

    protected void UpdateList() {
      if (DateTime.Now - _lockTime < TimeSpan.FromSeconds(5)) {
        return;
      }

      var jackpots = Model.Get<List<PEventJackpot>>("Jackpots", null);
      if (jackpots == null || jackpots.Count == 0) {
        Hide();
        return;
      }

      _jackpotPanelsToShow.Clear();
      _jackpotPanelsToShow.AddRange(_jackpotPanels);
      _jackpotsToShow.Clear();
      // Names are uppercased with the invariant culture for matching against panel image names.
      _jackpotsToShow.AddRange(jackpots.Select(data =>
        new PEventJackpot(data) {
          JackpotName = data.JackpotName.ToUpper(CultureInfo.InvariantCulture)
        }));
      _sortedJackpotsToShow.Clear();

      SetNamedJackpots();
      if (_jackpotPanelsToShow.Count == 0) {
        return;
      }

      if (_jackpotsToShow.Count == 0) {
        foreach (var panel in _jackpotPanelsToShow) {
          panel.gameObject.SetActive(false);
        }

        return;
      }

      var sortedJackpots = _jackpotsToShow.OrderBy(jp => jp.JackpotId);
      // Order only breaks ties in JackpotId, and is used only if some jackpot sets it.
      if (_jackpotsToShow.Any(j => j.Order != 0)) {
        sortedJackpots = sortedJackpots.ThenBy(jp => jp.Order);
      }

      _sortedJackpotsToShow.AddRange(sortedJackpots);

      TrySetBiggerJackpotAtCenter();

      for (var i = 0; i < _jackpotPanelsToShow.Count; i++) {
        // Jackpots beyond the panel count are not shown.
        if (i >= _sortedJackpotsToShow.Count) {
          _jackpotPanelsToShow[i].gameObject.SetActive(false);
          continue;
        }

        _jackpotPanelsToShow[i].gameObject.SetActive(true);
        _jackpotPanelsToShow[i].SetData(_sortedJackpotsToShow[i]);
      }

      return;

      void SetNamedJackpots() {
        // Both loops run backwards so RemoveAt skips no entries; each panel takes at most one
        // jackpot.
        for (var i = _jackpotPanelsToShow.Count - 1; i >= 0; i--) {
          var panel = _jackpotPanelsToShow[i];

          for (var j = _jackpotsToShow.Count - 1; j >= 0; j--) {
            var jackpot = _jackpotsToShow[j];
            if (jackpot.JackpotName != panel.JackpotImageName) {
              continue;
            }

            _jackpotPanelsToShow[i].SetData(jackpot);
            _jackpotPanelsToShow[i].gameObject.SetActive(true);
            _jackpotsToShow.RemoveAt(j);
            _jackpotPanelsToShow.RemoveAt(i);
            break;
          }
        }
      }

      void TrySetBiggerJackpotAtCenter() {
        if (!_setBiggerJackpotAtCenter) {
          return;
        }

        // Acts only when the first panel was not claimed by name; it is reached with at least one
        // free panel and one jackpot, so both index 0 reads are in range.
        if (!_jackpotPanelsToShow.Contains(_jackpotPanels[0])) {
          return;
        }

        var centerJackpotIndex = 0;
        var maxJackpotValue = _sortedJackpotsToShow[0].Accumulate;
        for (var i = 1; i < _sortedJackpotsToShow.Count; i++) {
          var jackpotValue = _sortedJackpotsToShow[i].Accumulate;
          // Strictly greater, so ties keep the earlier jackpot. Accumulates 10, 50, 30 become 50,
          // 10, 30.
          if (jackpotValue <= maxJackpotValue) {
            continue;
          }

          maxJackpotValue = jackpotValue;
          centerJackpotIndex = i;
        }

        if (centerJackpotIndex == 0) {
          return;
        }

        var centerJackpot = _sortedJackpotsToShow[centerJackpotIndex];
        _sortedJackpotsToShow.RemoveAt(centerJackpotIndex);
        _sortedJackpotsToShow.Insert(0, centerJackpot);
      }
    }

    public void Hide() {
      foreach (var panel in _jackpotPanels) {
        panel.gameObject.SetActive(false);
      }
    }
  }
}
