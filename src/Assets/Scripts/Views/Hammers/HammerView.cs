/*
 * Controls one player's hammer view: it pushes its Index to every IIndexed component beneath it,
 * listens for the place's piggy-break and reset events, and hides the hammer a short delay after a
 * break. ResetView runs on bind, on show and on the global reset event while active; it cancels a
 * pending hide and replays the show animation if the hammer had been hidden.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common.Tools.Indexing;
using SolreTec.Piggy.Ui.Overlays;
using SolreTec.Piggy.Views.PlayerPanel;
using UnityEngine;

namespace SolreTec.Piggy.Views.Hammers {
  public class HammerView : PlayerOuterElementAbstract {
    [SerializeField]
    private CanvasGroup _hammerCanvas;
    [SerializeField, Space]
    private AxAnim _showHammerAnim;
    [SerializeField]
    private AxAnim _hideHammerAnim;

    private List<IIndexed> _indexedSubscribers = new List<IIndexed>();

    /// <summary>
    /// Set when a break starts the delayed hide; it blocks repeat breaks until ResetView clears it.
    /// </summary>
    private bool _isSetToHide;
    /// <summary>
    /// Records whether the hide animation has played, so show and hide each play once per cycle.
    /// </summary>
    private bool _wasHidden;

    private const float WAIT_UPDATE_HAMMER_ON_BREAK = 0.35f;

    protected override void BindOnStart() {
      base.BindOnStart();
      AutoBind("OnResetHammersState", OnResetHammersView);
    }

    protected override void Bind() {
      TrySetupIndexed();
      SetIndexToComponents();
      Model.EventManager.Bind(CommonUtils.Event(Index, "UpdateHammerOnPiggyBreak"), UpdateHammerOnPiggyBreak);
      Model.EventManager.Bind(CommonUtils.Event(Index, "ResetHammerView"), ResetView);
      ResetView();
      base.Bind();
    }

    protected override void Unbind() {
      base.Unbind();
      Model.EventManager.UnBind(CommonUtils.Event(Index, "UpdateHammerOnPiggyBreak"), UpdateHammerOnPiggyBreak);
      Model.EventManager.UnBind(CommonUtils.Event(Index, "ResetHammerView"), ResetView);
    }

    protected override void OnShow() {
      base.OnShow();
      ResetView();
    }

    private void OnResetHammersView() {
      if (!gameObject.activeSelf) {
        return;
      }
      
      ResetView();
    }

    private void ResetView() {
      Path.StopPath();
      _isSetToHide = false;
      if (!_wasHidden) {
        return;
      }
      
      _hideHammerAnim.Stop();
      _showHammerAnim.Play();
      _wasHidden = false;
    }
    
    private void SetIndexToComponents() {
      foreach (var indexed in _indexedSubscribers) {
        indexed.Index = Index;
      }
    }
    
    /// <summary>
    /// Collected once, inactive children included; the view itself is removed because
    /// GetComponentsInChildren also returns components on its own object.
    /// </summary>
    private void TrySetupIndexed() {
      if (_indexedSubscribers.Count > 0) {
        return;
      }

      GetComponentsInChildren(true, _indexedSubscribers);
      _indexedSubscribers.Remove(this);
    }
    
    private void UpdateHammerOnPiggyBreak() {
      if (!gameObject.activeSelf) {
        return;
      }
      
      if (_isSetToHide) {
        return;
      }

      _isSetToHide = true;
      Path.StopPath();
      // After 0.35 s the score is hidden, then the hammer hides unless ResetView ran in the
      // meantime or it is already hidden.
      Path.Wait(WAIT_UPDATE_HAMMER_ON_BREAK).Action(() => {
        Model.EventManager.Invoke(CommonUtils.Event(Index, "HideScore"));
      }).Action(() => {
        if (!_isSetToHide) {
          return;
        }
        if (_wasHidden) {
          return;
        }
        _showHammerAnim.Stop();
        _hideHammerAnim.Play();
        _wasHidden = true;
      });
    }
  }
}
