/*
 * Shows one jackpot's name, amount and state. SetData shows the first amount at once and rolls
 * later increases up over time. A game event carrying this jackpot's id switches to the Win state
 * with the won amount and returns to Ready after _winTime. Incoming data is held back until then
 * and the latest is reapplied afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools;
using ZalmeNo.Internal.Proto.Stellar;
using TMPro;
using UnityEngine;

namespace SolreTec.Piggy.Views.Jackpot {
  public class JackpotPanelView : Binder {
    [Serializable]
    public class JackpotItemState {
      public EJackpotItemState Type;
      public GameObject[] StateObjects;
      public AxAnim[] Anims;

      public void Play() {
        foreach (var obj in StateObjects) {
          obj.gameObject.SetActive(true);
        }

        foreach (var anim in Anims) {
          anim.Play();
        }
      }

      public void Stop() {
        foreach (var obj in StateObjects) {
          obj.gameObject.SetActive(false);
        }

        foreach (var anim in Anims) {
          anim.Stop();
        }
      }
    }

    /// <summary>
    /// Starts at the enum default, so requesting that state first needs hard to take effect.
    /// </summary>
    public EJackpotItemState CurrentStateType { get; private set; }

    [SerializeField]
    private string _jackpotName;
    [SerializeField]
    private GameObject _jackpotNameImage;
    [SerializeField]
    private TMP_Text _jackpotNameText;
    [SerializeField]
    private TMP_Text _jackpotCountText;
    [SerializeField]
    private AxAnim _addCountAnim;
    [SerializeField, Space]
    private float _winTime = 0f;
    [SerializeField, Space]
    private List<JackpotItemState> _states;

    private PEventJackpot _jackpotData;
    private JackpotItemState _currentState;
    /// <summary>
    /// Set during a win display; SetData then only stores the data.
    /// </summary>
    private bool _lockRefreshValue;
    /// <summary>
    /// False until the first SetData finishes, so the first amount appears without rolling.
    /// </summary>
    private bool _needAnimateValueChange;

    public string JackpotImageName => _jackpotName;
    public ulong JackpotId => _jackpotData?.JackpotId ?? 0;

    private const float MIN_VALUE_ANIM_TIME = 0.5f;
    private const float MAX_VALUE_ANIM_TIME = 2f;
    private const float VALUE_CHANGE_SPEED = 100f; // value per second

    private long _lastJackpotValue;
    /// <summary>
    /// Target of the running roll-up, or -1 when none runs; lets SetCount skip a repeat of the
    /// amount it is already rolling toward.
    /// </summary>
    private long _lastJackpotTargetValue = -1;

    public JackpotPanelView() {
      AddAwake(AwakeThis);
      AddDisable(DisableThis);
    }

    private void AwakeThis() {
      SetCount(0L, true);
    }

    protected override void BindOnStart() {
      base.BindOnStart();
      this.AutoBind<MwGameEvent>("OnGameEvent", OnGameEvent);
      this.AutoBind<string>("OnCurrencyChanged", OnCurrencyChanged);
    }

    private void DisableThis() {
      Path.StopPath();
      _lockRefreshValue = false;
    }

    public void SetData(PEventJackpot data) {
      _jackpotData = data;
      if (_lockRefreshValue) {
        return;
      }

      SetName(data.JackpotName.ToUpper());
      SetCount((long)data.Accumulate);
      _needAnimateValueChange = true;
    }

    private void SetName(string name) {
      // Names arrive uppercased, so the serialized _jackpotName must be uppercase for the image to
      // be chosen over the text.
      if (name == _jackpotName) {
        _jackpotNameImage.SetActive(true);
        ((Component)_jackpotNameText).gameObject.SetActive(false);
        return;
      }

      _jackpotNameImage.SetActive(false);
      ((Component)_jackpotNameText).gameObject.SetActive(true);
      if (_jackpotNameText.text == name) {
        return;
      }
      
      _jackpotNameText.text = name;
    }

    private void SetCount(long count, bool force = false) {
      // A value already shown or already being rolled to is ignored unless forced.
      if (_lastJackpotValue == count || _lastJackpotTargetValue == count) {
        if (!force) {
          return;
        }
      }
      
      if (!_needAnimateValueChange) {
        ShowCount(count);
        return;
      }

      var valueDelta = count - _lastJackpotValue;
      // Decreases and equal forced values are shown at once.
      if (valueDelta <= 0) {
        ShowCount(count);
        return;
      }

      Path.StopPath();
      
      // One second per 100 units, clamped to 0.5–2 s: a rise of 150 takes 1.5 s, 30 takes 0.5 s
      // and 1000 takes 2 s.
      var animDuration = Mathf.Clamp(valueDelta / VALUE_CHANGE_SPEED, MIN_VALUE_ANIM_TIME, MAX_VALUE_ANIM_TIME);
      var valueStart = (float)_lastJackpotValue;
      _lastJackpotTargetValue = count;
      _addCountAnim.Play();
      
      EasingPath.EasingLinear(Path, animDuration, valueStart, count, progress => {
        // The cast truncates the tweened float, so shown values are whole units.
        var value = (long)progress;
        ShowCount(value);
      }).Stop(() => {
        _lastJackpotTargetValue = -1;
        _addCountAnim.Stop();
      });
    }

    private void ShowCount(long count) {
      _lastJackpotValue = count;
      _jackpotCountText.text = GameUtils.FormatValue(_lastJackpotValue);
    }

    private void OnCurrencyChanged(string newCurrency) {
      // Forcing the same value reformats the text for the new currency without rolling.
      SetCount(_lastJackpotValue, true);
    }

    private void OnGameEvent(MwGameEvent ev) {
      if (!gameObject.activeInHierarchy) {
        return;
      }

      if (ev.Type != SolreTec.Common.GameComponents.GameEvent.EGameEventType.Jackpot && ev.Type != SolreTec.Common.GameComponents.GameEvent.EGameEventType.GlobalJackpot) {
        return;
      }

      // With no data JackpotId is 0, so only an event whose AdditionalId is 0 matches.
      if ((long)JackpotId != ev.AdditionalId) {
        return;
      }

      SetWin(ev.Amount);
    }

    public void SetState(EJackpotItemState state, bool hard = false) {
      if (CurrentStateType == state && !hard) {
        return;
      }

      // With no entry for the state, the old state still stops and CurrentStateType still changes.
      var newState = _states.FirstOrDefault(s => s.Type == state);

      _currentState?.Stop();
      newState?.Play();

      _currentState = newState;
      CurrentStateType = state;
    }

    private void SetWin(long amount) {
      _lockRefreshValue = true;
      _needAnimateValueChange = false;
      Path.StopPath();
      // _needAnimateValueChange was cleared above, so the won amount is shown without rolling.
      Path.Action(() => {
        SetCount(amount);
        SetState(EJackpotItemState.Win);
      }).Wait(_winTime).Action(() => {
        SetState(EJackpotItemState.Ready);
      }).Stop(() => {
        _lockRefreshValue = false;
        SetData(_jackpotData);
      });
    }
  }
}
