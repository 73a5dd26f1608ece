/*
 * Plays a jackpot celebration over one player's hammer. On a game event for this place, a Jackpot
 * shows it for _showJackpotTime, and a GlobalJackpot does so for _showGlobalJackpotTime only when
 * the event token equals this client's TokenService token. ShowJackpotAnimation queues show, hold
 * and hide on one shared Path, so a new jackpot restarts the sequence from the start. ResetView,
 * run on bind, on show and on reset events, turns every effect off at once and puts the shadow
 * back at full scale.
 */
using org.ElvoMex.Core.Utils;
using static org.ElvoMex.Tools.GlobalModelFields.Services;
using SolreTec.Common;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Piggy.Views.PlayerPanel;
using TMPro;
using org.ElvoMex.Core.Path;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.Hammers {
  public class HammerViewJackpotPart : PlayerOuterElementAbstract {
    [SerializeField]
    private float _showJackpotTime = 2.25f;
    [SerializeField]
    private float _showGlobalJackpotTime = 3.25f;
    [SerializeField]
    private RectTransform _raysParticlesGlow;
    [SerializeField]
    private ParticleSystem _sparclesParticlesGlow;
    [SerializeField]
    private Image _hammerBackGlow;
    [SerializeField]
    private TMP_Text _jackpotText;
    [SerializeField]
    private Image _hammerShadow;
    
    private const float SHOW_JACKPOT_ON_BREAK_TIME = 0.4f;
    private const float HIDE_JACKPOT_TIME = 0.25f;
    private const float WAIT_AFTER_HIDE_JACKPOT_TIME = 0.15f;

    protected override void BindOnStart() {
      base.BindOnStart();
      this.AutoBind<MwGameEvent>("OnGameEvent", OnGameEvent);
      AutoBind("OnResetHammersState", OnResetHammersView);
    }
    
    protected override void Bind() {
      Model.EventManager.Bind(CommonUtils.Event(Index, "ResetHammerView"), ResetView);
      ResetView();
      base.Bind();
    }

    protected override void Unbind() {
      base.Unbind();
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
      _raysParticlesGlow.gameObject.SetActive(false);
      _sparclesParticlesGlow.gameObject.SetActive(false);
      _jackpotText.gameObject.SetActive(false);
      HideJackpotInstant();
    }

    private void OnGameEvent(MwGameEvent ev) {
      // Events for other places are ignored; Index is the place number.
      if (ev.Place != Index) {
        return;
      }

      switch (ev.Type) {
        case SolreTec.Common.GameComponents.GameEvent.EGameEventType.Jackpot:
          ShowJackpotAnimation(_showJackpotTime);
          break;
        case SolreTec.Common.GameComponents.GameEvent.EGameEventType.GlobalJackpot:
          if (ev.Token.Equals(TokenService.Token)) {
            ShowJackpotAnimation(_showGlobalJackpotTime);
          }
          break;
      }
    }

    private void ShowJackpotAnimation(float showTime) {
      Path.StopPath();
      ShowJackpot();
      Path.Wait(showTime);
      HideJackpot();
    }

    private void ShowJackpot() {
      // The first action makes the text transparent and zero-scales the glows before enabling
      // them, so nothing pops in at full size.
      EasingPath.EasingLinear(Path.Action(() => {
          _jackpotText.gameObject.SetActive(true);
          _jackpotText.color = _jackpotText.color.SetA(0f);
          _hammerBackGlow.transform.localScale = Vector3.zero;
          _hammerBackGlow.gameObject.SetActive(true);
          _raysParticlesGlow.gameObject.SetActive(true);
          _raysParticlesGlow.localScale = Vector3.zero;
          _sparclesParticlesGlow.Clear();
          _sparclesParticlesGlow.gameObject.SetActive(true);
        }), SHOW_JACKPOT_ON_BREAK_TIME, 0f, 1f, (progress) => {
          // The shadow shrinks linearly while the glows grow; BackEaseOut gets elapsed time
          // (progress times duration), so it follows the same 0.4 s. At progress 0.5, t is 0.2 s
          // and the shadow scale is 0.5.
          var contraProgress = 1f - progress;
          var scaleValue = EasingTo.BackEaseOut(progress * SHOW_JACKPOT_ON_BREAK_TIME, 0f, 1f, SHOW_JACKPOT_ON_BREAK_TIME);
          _jackpotText.color = _jackpotText.color.SetA(progress);
          _hammerShadow.transform.localScale = new Vector3(contraProgress, contraProgress, contraProgress);
          _hammerBackGlow.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
          _raysParticlesGlow.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
        });
    }

    private void HideJackpot() {
      // Captured by both lambdas: the first action sets it and the tween reads it each frame.
      var needShadowAnimation = false;
      EasingPath.EasingLinear(Path.Action(() => {
        // A shadow below full scale was shrunk by ShowJackpot; it is zeroed and grown back with
        // BackEaseOut as contraProgress goes from 0 to 1. A shadow at full scale is left alone.
        if (_hammerShadow.transform.localScale.x != 1f) {
          _hammerShadow.transform.localScale = Vector3.zero;
          needShadowAnimation = true;
        }
        _sparclesParticlesGlow.gameObject.SetActive(false);
      }), HIDE_JACKPOT_TIME, 1f, 0f, (progress) => {
        var contraProgress = 1f - progress;
        _jackpotText.color = _jackpotText.color.SetA(progress);
        _hammerBackGlow.transform.localScale = new Vector3(progress, progress, progress);
        _raysParticlesGlow.localScale = new Vector3(progress, progress, progress);
        if (needShadowAnimation) {
          var scaleValue = EasingTo.BackEaseOut(contraProgress * HIDE_JACKPOT_TIME, 0f, 1f, HIDE_JACKPOT_TIME);
          _hammerShadow.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
        }
      }).Action(() => {
        _jackpotText.gameObject.SetActive(false);
        _hammerBackGlow.gameObject.SetActive(false);
        _raysParticlesGlow.gameObject.SetActive(false);
      }).Wait(WAIT_AFTER_HIDE_JACKPOT_TIME);
    }

    private void HideJackpotInstant() {
      // Stops the Path first so a running show or hide tween cannot overwrite the reset values.
      Path.StopPath();
      _jackpotText.gameObject.SetActive(false);
      _hammerBackGlow.gameObject.SetActive(false);
      _raysParticlesGlow.gameObject.SetActive(false);
      _hammerShadow.transform.localScale = Vector3.one;
      _sparclesParticlesGlow.gameObject.SetActive(false);
    }
  }
}
