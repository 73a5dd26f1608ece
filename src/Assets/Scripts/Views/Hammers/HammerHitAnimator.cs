/*
 * Plays a hammer's hit animation for one indexed place and, once the hit sequence stops, reports
 * the result. A positive win raises the place's GotScore event with the balance anchor position,
 * and every hit raises PiggyHit at the impact transform. Each hit also tweens the hammer into an
 * active scale and color, holds it for _activeTime seconds, then fades it back. Bind subscribes
 * PlayHit and publishes the impact transform in the model, and Unbind removes both.
 */
using System.Collections.Generic;
using SolreTec.Common.GameComponents.BalanceOffsetLogic;
using SolreTec.Common.Tools.Indexing;
using SolreTec.Piggy.Tools.Anims;
using SolreTec.Piggy.Views.Overlays;
using org.ElvoMex.Core.Path;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.Hammers {
  public class HammerHitAnimator : AIndexedBinder {
    [SerializeField]
    private AxUnityAnimator _hammerAnimator;
    [SerializeField]
    private RectTransform _hitImpactTransform;
    [SerializeField, Space]
    private RectTransform _scaleTransform;
    [SerializeField]
    private Vector3 _scaleInactive = Vector3.one;
    [SerializeField]
    private Vector3 _scaleActive = Vector3.one;
    [SerializeField]
    private Image _hammerImage;
    [SerializeField]
    private Color _inactiveColor = Color.white;
    [SerializeField]
    private Color _activeColor = Color.white;
    [SerializeField]
    private float _changeActiveTime = 0.15f;
    [SerializeField]
    private float _activeTime = 20f;
    
    /// <summary>
    /// True while the fade-in tween runs; ShowActive returns early then, so hits during the fade-in
    /// do not restart it.
    /// </summary>
    private bool _startShowActive;
    /// <summary>
    /// True from the end of the fade-in until the _activeTime wait ends; while set, a new hit skips
    /// the fade-in and only restarts the wait and fade-out.
    /// </summary>
    private bool _isActive;
    
    private const string IDLE = "idle";
    private const string HIT = "hit";

    private static readonly Dictionary<string, AnimationStateData> _animations = new Dictionary<string, AnimationStateData> {
      { IDLE, new AnimationStateData(IDLE, 0f) },
      { HIT, new AnimationStateData(HIT, 0.25f) },
    };

    protected BalanceOffsetStorage BalanceOffsetStorage =>
      Model.Get<BalanceOffsetStorage>(CommonUtils.FieldBalance(Index, nameof(BalanceOffsetStorage)));

    protected override void BindOnStart() {
      base.BindOnStart();
      AddEnable(ResetView);
    }
    
    protected override void Bind() {
      Model.EventManager.Bind<long>(CommonUtils.Event(Index, "HammerHit"), PlayHit);
      Model.Set(CommonUtils.Field(Index, "HitImpactTransform"), _hitImpactTransform);
      ResetView();
      base.Bind();
    }

    protected override void Unbind() {
      base.Unbind();
      Model.EventManager.UnBind<long>(CommonUtils.Event(Index, "HammerHit"), PlayHit);
      Model.Remove(CommonUtils.Field(Index, "HitImpactTransform"));
    }
    
    private void ResetView() {
      Path.StopPath();
      _startShowActive = false;
      _isActive = false;
      SetActiveValue(0f);
    }

    public void PlayHit(long win) {
      ShowActive();
      
      _hammerAnimator.Stop();
      // Hit plays first, then idle; the score and piggy-hit events fire only from the stop
      // callback, so they follow the animation rather than the incoming event.
      _hammerAnimator.PlaySequence(_animations[HIT], _animations[IDLE])
        .InsertActionOnStop(() => {
          _hammerAnimator.ResetStopAction();
          if (win > 0) {
            OnGotScore(win);
            ShowPiggyHit(true);
          }
          else {
            ShowPiggyHit(false);
          }
        });
    }
    
    private void OnGotScore(long win) {
      var balancePosition = Vector3.zero;
      var balanceAnchor = Model.Get<Transform>(CommonUtils.Field(Index, "HammerBalanceAnchor"));
      // Without a registered anchor the score event carries Vector3.zero.
      if (balanceAnchor) {
        balancePosition = balanceAnchor.position;
      }
      
      Model.EventManager.Invoke(CommonUtils.Event(Index, "GotScore"), win, balancePosition);
    }

    private void ShowPiggyHit(bool needHole) {
      Model.EventManager.Invoke("PiggyHit", _hitImpactTransform.position, needHole);
    }

    private void ShowActive() {
      if (_startShowActive) {
        return;
      }
      // The shared Path is restarted, so a hit while active drops the pending fade-out and queues
      // a fresh one.
      Path.StopPath();
      
      if (!_isActive) {
        _startShowActive = true;
        EasingPath.EasingLinear(Path, _changeActiveTime, 0f, 1f, SetActiveValue)
          .Action(() => {
            _isActive = true;
            _startShowActive = false;  
          });
      }
      // Queued after the fade-in when one was started: with the defaults, a 0.15 s fade-in, a 20 s
      // hold and a 0.15 s fade-out.
      EasingPath.EasingLinear(Path.Wait(_activeTime).Action(() => {
          _isActive = false;
        }), _changeActiveTime, 1f, 0f, SetActiveValue);
    }

    /// <summary>
    /// Value 0 gives the inactive scale and color and 1 the active ones; 0.5 lands halfway between
    /// them.
    /// </summary>
    private void SetActiveValue(float value) {
      _scaleTransform.localScale = Vector3.Lerp(_scaleInactive, _scaleActive, value);
      _hammerImage.color = Color.Lerp(_inactiveColor, _activeColor, value);
    }
  }
}
