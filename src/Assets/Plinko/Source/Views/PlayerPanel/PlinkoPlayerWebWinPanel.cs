/*
 * Fades a CanvasGroup in when the player state becomes WinInfo and out when it leaves WinInfo.
 * _currentProgress keeps the alpha reached so far, so a reversed fade starts from there. Disabling
 * the object stops the fade and resets alpha to zero.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using SolreTec.Plinko.Base;
using UnityEngine;
namespace SolreTec.Plinko.Views.PlayerPanel {
  public class PlinkoPlayerWebWinPanel : MonoBehaviourTool, IPlinkoPlayerStateSubscriber {
    [SerializeField] private CanvasGroup _canvasGroup;
    [SerializeField] private float _timeAnim;
    private EPlinkoPlayerStateType _currentPanelState;
    private float _currentProgress;

    public PlinkoPlayerWebWinPanel() {
      AddAwake( AwakeThis );
      AddDisable( OnDisableThis );
    }

    private void AwakeThis() {
      SetAlpha( _currentProgress );
    }

    public void SetState( EPlinkoPlayerStateType panelType, bool hard ) {
      if(panelType == _currentPanelState) {
        return;
      }

      // While the object is inactive, only the new state is stored and no fade runs.
      if(gameObject.activeInHierarchy) {
        Path.StopPath();

        if(_currentPanelState == EPlinkoPlayerStateType.WinInfo) {
          AnimHide();
        } else if(panelType == EPlinkoPlayerStateType.WinInfo) {
          AnimShow();
        }
      }

      _currentPanelState = panelType;
    }

    private void AnimShow() {
      float curProgress = _currentProgress;
      // The duration scales with the distance left to cover: with _timeAnim 0.5 and progress 0.4,
      // fading in takes 0.3.
      float time = _timeAnim * ( 1 - curProgress );
      EasingPath.EasingLinear( Path, time, curProgress, 1, f => {
        SetAlpha( f );
        _currentProgress = f;
      } );
    }

    private void AnimHide() {
      float curProgress = _currentProgress;
      // Fading out from progress 0.4 with _timeAnim 0.5 takes 0.2.
      float time = _timeAnim * curProgress;
      EasingPath.EasingLinear( Path, time, curProgress, 0, f => {
        SetAlpha( f );
        _currentProgress = f;
      } );
    }

    private void SetAlpha( float value ) {
      _canvasGroup.alpha = value;
    }

    private void OnDisableThis() {
      Path.StopPath();
      _currentProgress = 0f;
      SetAlpha( _currentProgress );
    }
  }
}
