/*
 * Drives the on-screen Kf value during a round. In normal Play it eases the displayed Kf toward
 * each new server value over the tick interval. In hyper-speed mode it instead computes Kf every
 * frame from a quadratic curve of elapsed time, until it reaches the server's target by the end of
 * the phase. Each shown value is written to the model as MainKfView, which other components
 * follow. StateViewBinder formats phase texts with the remaining seconds for subclasses to
 * display.
 */
using org.ElvoMex.Core.Path;
using System;
using JetBrains.Annotations;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Internal.Scripts.Tools.Binders;
using DEventMethod = org.ElvoMex.Core.DEventMethod<SolreTec.Common.Internal.Middleware.MwGameState>;
using UnityEngine;
using ZalmeNo.Internal.Proto;
using UnityEngine.UI;
using org.ElvoMex.Tools.Anims.AnimCore;
using TMPro;
using org.ElvoMex.Core;
using RocketGame.UI.State;
using Translation = org.ElvoMex.Core.Translation;

namespace RocketGame.UI.State
{
    public class MainKf : ARocketStateBehaviour
    {
        #region Inspector

        [SerializeField] private TMP_Text _tbKf;
        /// <summary>
        /// Monospace width as a fraction of the font size; see SetTextKf.
        /// </summary>
        [SerializeField] private float _mSpaceRate = 0.66f;
        [SerializeField] private AxAnim _changePosWithStatus;
        [SerializeField] private AxAnim _openKf;
        [SerializeField] private AxAnim _kfBackAnim;

        #endregion

        /// <summary>
        /// Duration in seconds of each easing step. It is replaced from the model's TickTime
        /// divided by 1000, e.g. 200 gives 0.2.
        /// </summary>
        private float _tickTime = .1f;

        private long _currentTargetValue = 100;
        private long _currentValue = 100;
        /// <summary>
        /// Every assignment also publishes the value to the model as MainKfView, so writes here
        /// drive KfStatus level changes.
        /// </summary>
        private long CurrentValue
        {
            get { return _currentValue; }
            set
            {
                _currentValue = value;
                Model.Set("MainKfView", value);
            }
        }

        private bool _posChanged = false;

        private bool _turbo = false;
        private float _turboStartTime;
        private float _turboCurrentTime;
        private float _turboEndTime;
        private long _turboTargetKf;
        private float _turboRate;

        public MainKf()
        {
            AddAwake(AwakeThis);
            AddStart(StartInit);
            AddEnable(EnableThis);
            AddUpdate(UpdateThis);
        }

        protected void StartInit()
        {
            SetTextKf("");
            // Resetting the target to 0 means that any first Play target other than 0 starts an
            // easing step.
            _currentTargetValue = 0;
            AutoBind("OnTickTimeChanged", OnTickTimeChanged);
            AutoBind("OnHyperSpeedStateChanged", OnHyperSpeedStateChanged);
            AutoBind("OnNeedMainKfOffsetChanged", OnNeedMainKfOffsetChanged);
        }

        private void AwakeThis()
        {
            _changePosWithStatus.ResetThis();
        }

        private void EnableThis()
        {
            OnNeedMainKfOffsetChanged();
        }

        private void UpdateThis()
        {
            if (_turbo)
            {
                // Stopping Path every frame keeps an easing started by TickIntervals from
                // overwriting the turbo value.
                Path.StopPath();

                // Real elapsed time since turbo began is stretched by _turboRate and fed to the
                // curve. The result is floored at 100 and clamped to the target, and reaching the
                // target also ends turbo.
                float turboCurrentTime =
                    _turboCurrentTime + (Time.time - _turboCurrentTime) * _turboRate;
                long turboKf = Math.Max((long)CalcKf(turboCurrentTime, _turboStartTime), 100);

                if (turboKf >= _turboTargetKf)
                {
                    _turbo = false;
                    turboKf = _turboTargetKf;
                }

                CurrentValue = turboKf;
                SetTextKf(GetFormattedKf(CurrentValue));
            }
        }

        private void OnNeedMainKfOffsetChanged()
        {
            // _posChanged makes the position animation play only once per round; SetBetStatus
            // clears it.
            if (!_posChanged && Model.GetBool("NeedMainKfOffset", false))
            {
                _posChanged = true;
                _changePosWithStatus.Play();
            }
        }

        public void OnTickTimeChanged()
        {
            _tickTime = Model.GetLong("TickTime", 200) / 1000f;
        }

        protected override void ApplyState(MwGameState state)
        {
            base.ApplyState(state);
            // ApplyState runs on every state update, so each non-turbo Play update eases toward
            // the latest KfValue. Turbo rounds are left to UpdateThis.
            Model.Set("IsPlayState", state.Status == PEventGameState.Play);

            if (state.Status == PEventGameState.Play && !state.IsTurbo)
            {
                TickIntervals(state.KfValue);
            }
        }

        protected override void SetBetStatus()
        {
            // Bet resets the shown value to 100, hides the text and rewinds the animations so Play
            // can replay them.
            CurrentValue = 100;
            Path.StopPath();
            SetTextKf("");

            _posChanged = false;
            _changePosWithStatus.ResetThis();
            _openKf.ResetThis();
            _kfBackAnim.ResetThis();
        }

        protected override void SetPlayStatus()
        {
            // Keeps any value reached before Play, floored at 100.
            CurrentValue = Math.Max(CurrentValue, 100);
            SetTextKf(GetFormattedKf(CurrentValue));

            Model.Set("IsPlayState", true);

            _openKf.Play();
            _kfBackAnim.Play();
        }

        protected override void SetLoseStatus()
        {
            _turbo = false;
            Path.StopPath();
            // On Win, the final server value is shown after pending path steps are dropped,
            // replacing whatever easing or turbo value was on screen.
            Path.Action(() =>
            {
                SetTextKf(GetFormattedKf(StateCurrent.KfValue));
                CurrentValue = StateCurrent.KfValue;
            });
        }

        private void TickIntervals(long targetValue)
        {
            // A repeated target is ignored, so an easing in progress is not restarted.
            if (_currentTargetValue == targetValue)
            {
                return;
            }

            _currentTargetValue = targetValue;
            long startValue = CurrentValue;
            Path.StopPath();
            // Eases linearly from the currently shown value over _tickTime and floors each step at
            // 100, e.g. from 100 to 150 over 0.2 s.
            EasingPath.EasingLinear(Path, _tickTime, startValue, targetValue, f =>
            {
                CurrentValue = Math.Max((long)f, 100);
                SetTextKf(GetFormattedKf(CurrentValue));
            });
        }

        private string GetFormattedKf(long value)
        {
            return SolreTec.GameUtils.FormatKfFast(value);
        }

        private void SetTextKf(string text)
        {
            // Empty text hides the label object instead of showing an empty string.
            bool isActive = !string.IsNullOrEmpty(text);
            _tbKf.gameObject.SetActive(isActive);

            if (isActive)
            {
                // Wraps the text in TextMeshPro mspace tags, so digits get a fixed width of
                // fontSize × _mSpaceRate while each dot keeps its own width. With font size 40 and
                // rate 0.66, 1.25 becomes <mspace=26.4>1</mspace>.<mspace=26.4>25</mspace>.
                string formattedText = text.Replace(".", $"</mspace>.<mspace={_tbKf.fontSize * _mSpaceRate}>");
                formattedText = $"<mspace={_tbKf.fontSize * _mSpaceRate}>{formattedText}</mspace>";
                _tbKf.text = $"{formattedText}";
            }
        }

        private void OnHyperSpeedStateChanged()
        {
            if (Model.GetBool("HyperSpeedState", false))
            {
                if (_turbo)
                {
                    return;
                }

                MwGameState gameState = StateModel;
                // Turbo must reach the server's KfValue by the phase end, so the curve time
                // between the shown value and the target is spread over the remaining phase time.
                float statusTime = (gameState.EndTime - gameState.CurrentTime);
                ulong timeDiff =
                    CalcTimeFromKf(gameState.KfValue) - CalcTimeFromKf(CurrentValue);

                // Ratio of the curve time still to cover to the real time left. From 100 to 350
                // the curve needs 10000, and with 5000 left the rate is 2. After 5 s the curve
                // time is then 10 s, and Kf = 100 + 2.5 × 10² = 350.
                _turboRate = (float)timeDiff / (statusTime);
                // Backdates the curve start so that the curve yields the value already shown at
                // this moment, avoiding a jump.
                _turboStartTime = Time.time - (float)CalcTimeFromKf(CurrentValue) / 1000f;
                _turboCurrentTime = Time.time;
                _turboEndTime = _turboCurrentTime + statusTime / 1000f;
                _turboTargetKf = gameState.KfValue;
                _turbo = true;
            }
            else
            {
                _turbo = false;
            }
        }

        /// <summary>
        /// Kf curve: 100 plus 2.5 times the squared seconds since startTime, e.g. 2 s gives 110.
        /// </summary>
        private ulong CalcKf(float time, float startTime)
        {
            float diff = time - startTime;
            return (ulong)(100d + 2.5f * diff * diff);
        }

        /// <summary>
        /// Inverse of CalcKf, scaled by 1000, e.g. 350 gives sqrt(250 / 2.5) × 1000 = 10000.
        /// </summary>
        private ulong CalcTimeFromKf(long kf)
        {
            return (ulong)((Math.Sqrt((kf - 100) / 2.5)) * 1000);
        }
    }
}

namespace RocketGame.UI.State
{
    public class StateViewBinder : ARocketStateBehaviour
    {
        /// <summary>
        /// Remaining phase time divided by 1000, e.g. 15000 gives 15.
        /// </summary>
        protected long StatusTime => (StateCurrent.EndTime - StateCurrent.CurrentTime) / 1000;

        protected override void SetPlayStatus()
        {
            SetTextStatus(Translation.Text.Get("app.game.phase_play", new Translation.TextFormatTime("")),
                StateCurrent.Status);
        }

        protected override void SetBetStatus()
        {
            // Below 1000 the seconds are shown as 00:SS, e.g. 15 becomes 00:15; otherwise the time
            // slot is left empty.
            SetTextStatus(
                StatusTime < 1000
                    ? Translation.Text.Get("app.game.phase_bet",
                        new Translation.TextFormatTime(string.Format("00:{0:D2}", StatusTime)))
                    : Translation.Text.Get("app.game.phase_bet", new Translation.TextFormatTime("")), StateCurrent.Status);
        }

        protected override void SetLoseStatus()
        {
            SetTextStatus(Translation.Text.Get("app.game.phase_win",
                new Translation.TextFormatTime(string.Format("00:{0:D2}", StatusTime))), StateCurrent.Status);
        }

        /// <summary>
        /// Hook for subclasses to show the formatted phase text; it does nothing here.
        /// </summary>
        protected virtual void SetTextStatus(string text, PEventGameState status)
        {
        }
    }
}
