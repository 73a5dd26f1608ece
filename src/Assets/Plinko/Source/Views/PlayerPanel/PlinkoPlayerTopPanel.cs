/*
 * Shows the top panel that matches the player's state and animates the container's vertical scale.
 * It closes the current panel, switches which panel is active, then opens the new one. All steps
 * are queued on the shared Path, and each new state stops the queued steps before adding its own.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using SolreTec.Plinko.Base;
using UnityEngine;
namespace SolreTec.Plinko.Views.PlayerPanel {
  public class PlinkoPlayerTopPanel : MonoBehaviourTool, IPlinkoPlayerStateSubscriber {
    [SerializeField] private List<PlinkoPlayerTopPanelItem> panels;
    [SerializeField] private GameObject _topPanelContainer;
    [SerializeField] private AnimationCurve _openAnim;
    [SerializeField] private AnimationCurve _closeAnim;
    [SerializeField] private float _timeAnim;
    private EPlinkoPlayerStateType _currentTopPanel;

    [Serializable]
    private class PlinkoPlayerTopPanelItem {
      public EPlinkoPlayerStateType PanelType;
      public GameObject Panel;
    }

    public PlinkoPlayerTopPanel() {
      AddAwake( AwakeThis );
    }

    private void AwakeThis() {
      // Starts at the scale the close curve reaches at its end, the same value a finished close
      // leaves.
      SetScaleY( _closeAnim.Evaluate( 1 ) );
    }

    public void SetState( EPlinkoPlayerStateType panelType, bool hard ) {
      if(!hard && panelType == _currentTopPanel) {
        return;
      }

      Path.StopPath();

      if(panelType == _currentTopPanel) {
        // On a hard refresh of the same panel, the scale jumps to the closed end value instead of
        // animating, and then the panel reopens.
        Path.Action( () => SetScaleY( _closeAnim.Evaluate( 1 ) ) );
      } else if(_currentTopPanel != EPlinkoPlayerStateType.Empty) {
        AnimClose();
      }

      Path.Action( () => OpenPanel( panelType ) );

      // The Empty state only switches the panels off, because OpenPanel deactivates every item
      // whose type differs, and it plays no open animation.
      if(panelType != EPlinkoPlayerStateType.Empty) {
        AnimOpen();
      }

      _currentTopPanel = panelType;
    }

    private void OpenPanel( EPlinkoPlayerStateType panelType ) {
      foreach(PlinkoPlayerTopPanelItem item in panels) {
        item.Panel.SetActive( item.PanelType == panelType );
      }
    }

    private void AnimOpen() {
      EasingPath.EasingLinear( Path, _timeAnim, 0f, 1f, f => { SetScaleY( _openAnim.Evaluate( f ) ); } );
    }

    private void AnimClose() {
      EasingPath.EasingLinear( Path, _timeAnim, 0f, 1f, f => { SetScaleY( _closeAnim.Evaluate( f ) ); } );
    }

    private void SetScaleY( float value ) {
      // Only Y is set from the curve; X and Z are copied from this object's own scale, not from
      // the container's.
      _topPanelContainer.transform.localScale = transform.localScale.SetY( value );
    }
  }
}
