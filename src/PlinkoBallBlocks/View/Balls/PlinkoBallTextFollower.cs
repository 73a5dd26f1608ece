/*
 * Keeps a bet label on one Plinko ball. SetBall attaches the label and snaps it to the ball,
 * LateUpdate follows the ball each frame, and bet-change events refresh the text. Bet and
 * flight-end events arrive for every ball, so each handler first filters on the attached ball.
 * When the flight ends, the label either raises a per-index score event or fades out, then runs
 * the callback given to SetBall so its owner can reclaim it. The last bet is cached so the text
 * can be rebuilt when the object is enabled again.
 */
using org.ElvoMex.Core.Path;
using System;
using SolreTec.Common.Tools.Indexing;
using SolreTec.Common;
using SolreTec.Common.Utils;
using SolreTec.Plinko;
using UnityEngine;
using TMPro;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Core;

namespace SolreTec.Plinko.Views.Balls
{
    public class PlinkoBallTextFollower : AIndexedBinder
    {
        [SerializeField] private TMP_Text _betText;
        [SerializeField] protected AIndexedBinder _textColorBinder;
        [SerializeField] private AnimationCurve _betTextPosAnim;

        private PlinkoBall _currentBall;
        /// <summary>
        /// Last known bet for the attached ball, kept even while inactive so OnEnableThis can
        /// redraw it.
        /// </summary>
        private long _lastBet;

        /// <summary>
        /// Run after the end-of-flight sequence and cleared right after, so one flight end runs it
        /// once.
        /// </summary>
        private Action _onBallFlyEnd;

        public PlinkoBallTextFollower()
        {
            AddEnable(OnEnableThis);
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();

            AutoBind<PlinkoBall, long>("OnBallBetChanged", OnBallBetChanged);
            AutoBind<PlinkoBall, long>("OnBallFlyEnd", OnBallFlyEnd);
        }

        protected override void Bind()
        {
            base.Bind();

            if (_textColorBinder)
            {
                // The nested binder is given the same index as this label, so it tracks the
                // attached ball's index too.
                _textColorBinder.Index = Index;
            }
        }

        public void SetBall(PlinkoBall ball, Action onBallFlyEnd)
        {
            // Ball and callback are stored before the null check, so a null ball still replaces
            // the earlier ones and LateUpdate then stops following.
            _currentBall = ball;
            _onBallFlyEnd = onBallFlyEnd;
            if (!_currentBall) return;
            Index = _currentBall.Index;
            transform.position = _currentBall.transform.position;
            // Progress 0 restores full alpha and the curve's starting height, undoing a fade left
            // from an earlier use of this pooled instance.
            SetEndBallAnimProgress(0);
            _lastBet = _currentBall.BallCurrentBet;
            UpdateBetText();
        }

        public void OnBallBetChanged(PlinkoBall ball, long bet)
        {
            if (ball != _currentBall) return;
            _lastBet = bet;
            // An inactive label only caches the value; OnEnableThis writes it to the text when the
            // object is enabled again.
            if (!gameObject.activeSelf) return;
            UpdateBetText();
        }

        private void OnEnableThis()
        {
            UpdateBetText();
        }

        private void UpdateBetText()
        {
            _betText.text = GameUtils.FormatValue(_lastBet);
        }

        private void LateUpdate()
        {
            // LateUpdate runs after every Update, so the label uses the ball's position after that
            // frame's movement.
            if (!gameObject.activeSelf) return;
            if (!_currentBall) return;
            transform.position = _currentBall.transform.position;
        }

        private void OnBallFlyEnd(PlinkoBall ball, long totalWin)
        {
            // An inactive label ignores the event and does not run its end callback.
            if (!gameObject.activeSelf) return;
            if (ball != _currentBall) return;
            // Cancels anything still queued on the path before queuing the end sequence.
            Path.StopPath();
            if (totalWin > 0)
            {
                Path.Action(() =>
                {
                    Model.EventManager.Invoke(CommonUtils.Event(Index, "GotScore"), totalWin, _betText.transform.position);
                });
            }
            else
            {
                // Zero win fades over 0.15 s by driving progress from 0 to 1; for example, at
                // 0.075 s progress is 0.5 and alpha is 0.5.
                EasingPath.EasingLinear(Path, 0.15f, 0, 1, SetEndBallAnimProgress);
            }

            // Queued after the score event or the fade, so the owner reclaims the label only after
            // that step has run.
            Path.Action(() =>
            {
                _onBallFlyEnd?.Invoke();
                _onBallFlyEnd = null;
            });
        }

        private void SetEndBallAnimProgress(float progress)
        {
            // Clamp01 keeps alpha in 0..1 if progress leaves that range; progress 0.25 gives alpha
            // 0.75 and the Y read from the curve at 0.25.
            var alpha = Mathf.Clamp01(1 - progress);
            _betText.transform.localPosition = _betText.transform.localPosition.SetY(_betTextPosAnim.Evaluate(progress));
            _betText.alpha = alpha;
        }
    }
}
