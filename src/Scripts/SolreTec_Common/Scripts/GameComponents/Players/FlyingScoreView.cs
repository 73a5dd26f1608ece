/*
 * Shows a floating "+score" label and flies it to a target transform along one of two chained Path
 * sequences. FlyUpAndCurve first rises by a fixed local offset and then arcs to the target.
 * FlyStraight goes directly to the target. Both stop any running path first and shrink the view as
 * it travels. Both fire onNearAction once at 75% of the final leg, hide the text and fire onFlyEnd
 * on arrival, then wait _waitAfterScoreEndFly before firing onParticlesShowEnd. Bind passes this
 * view's Index on to the optional _materialSkinned binder.
 */
using System;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using SolreTec.Common.Tools.Indexing;
using TMPro;
using UnityEngine;
namespace SolreTec.Common.GameComponents.Players
{
    public class FlyingScoreView : AIndexedBinder
    {
        /// <summary>
        /// Local-space offset added to the start position during the rising leg; the default (0,
        /// 40) lifts the label 40 units straight up.
        /// </summary>
        [SerializeField] private Vector2 _scoreFly = new Vector2(0f, 40f);

        /// <summary>
        /// Scale multiplier reached at the end of the curved leg, so a scale of 1 ends at 0.6;
        /// FlyStraight ignores it and uses a fixed 0.4.
        /// </summary>
        [SerializeField] private float _scoreEndScaleMult = 0.6f;

        /// <summary>
        /// Pause in seconds between onFlyEnd and onParticlesShowEnd, shared by both flights.
        /// </summary>
        [SerializeField] private float _waitAfterScoreEndFly = 1f;

        [SerializeField] private TMP_Text _text;

        [SerializeField] private AIndexedBinder _materialSkinned;

        /// <summary>
        /// When false, the three-argument FormatValue overload is called with two nulls instead of
        /// the one-argument form.
        /// </summary>
        [SerializeField] private bool _withCurrency = true;

        private long _scores;

        public long Scores
        {
            get => _scores;
            set
            {
                // The setter rewrites the label at once, so _text must be assigned before Scores
                // is set.
                _scores = value;
                if (_withCurrency)
                {
                    _text.text = "+" + GameUtils.FormatValue(_scores);
                }
                else
                {
                    _text.text = "+" + GameUtils.FormatValue(_scores,
                        null, null);
                }
            }
        }

        protected override void Bind()
        {
            base.Bind();

            if (_materialSkinned)
            {
                _materialSkinned.Index = this.Index;
            }
        }

        public void FlyUpAndCurve(Transform endTransform,
            float flyUpTime, float flyToEndTime,
            Action onNearAction,
            Action onFlyEnd, Action onParticlesShowEnd)
        {
            // Cancels the previous flight so a reused instance does not run two sequences on the
            // same transform.
            Path.StopPath();

            // These locals are shared by the lambdas and are filled by the Action steps when they
            // run, not now, so each leg starts from wherever the previous leg left the view.
            var startPos = Vector3.zero;
            var controlPos = Vector3.zero;
            var endPos = Vector3.zero;

            var startScale = transform.localScale;
            var endScale = startScale;

            var wasActionOnNear = false;

            _text.gameObject.SetActive(true);

            Path.Action(() =>
                    {
                        // Read at step time in local space, so the rise is relative to the parent.
                        startPos = transform.localPosition;
                        endPos = new Vector3(startPos.x + _scoreFly.x, startPos.y + _scoreFly.y, startPos.z);
                    })
                .EasingLinear(flyUpTime, 0, 1f, progress =>
                {
                    transform.localPosition = Vector3.Lerp(startPos, endPos, progress);
                })
                .Action(() =>
                {
                    // Switches to world positions for the arc because endTransform can sit under a
                    // different parent.
                    startPos = transform.position;
                    endPos = endTransform.position;

                    // The control point sits halfway across and 0.8 world units above the higher
                    // end; z is left at 0. For start (0,1) and end (4,3) it is (2,3.8), so the
                    // path bows upward.
                    controlPos = new Vector3((startPos.x + endPos.x) * 0.5f, Mathf.Max(startPos.y, endPos.y) + 0.8f);

                    startScale = transform.localScale;
                    endScale = startScale * _scoreEndScaleMult;
                })
                .EasingLinear(flyToEndTime, 0, 1f,
                    progress =>
                    {
                        transform.position = org.ElvoMex.Tools.Runtime.Scripts.Utils.MathUtils.Bezier2(startPos,
                            controlPos, endPos, progress);
                        transform.localScale =
                            Vector3.Lerp(startScale, endScale, progress);

                        // The flag makes onNearAction fire exactly once, on the first frame at or
                        // past 0.75, even when a frame skips over 0.75.
                        if (!wasActionOnNear && progress >= 0.75f)
                        {
                            wasActionOnNear = true;
                            onNearAction?.Invoke();
                        }
                    })
                .Action(() =>
                {
                    // Only the text is hidden, so the object can stay alive during the wait before
                    // onParticlesShowEnd; PlayerIncomeView returns the view to its pool in that
                    // callback.
                    _text.gameObject.SetActive(false);
                    onFlyEnd?.Invoke();
                })
                .Wait(_waitAfterScoreEndFly)
                .Action(() => { onParticlesShowEnd?.Invoke(); });
        }

        public void FlyStraight(Transform endTransform,
            float flyTime,
            Action onNearAction,
            Action onFlyEnd, Action onParticlesShowEnd)
        {
            Path.StopPath();

            // Positions are taken at call time here because no earlier step moves the view.
            var startPos = transform.position;
            var endPos = endTransform.position;

            var startScale = transform.localScale;
            // The fixed shrink takes a scale of 1 down to 0.4 at arrival.
            var endScale = startScale * 0.4f;

            var wasActionOnNear = false;

            _text.gameObject.SetActive(true);

            Path.EasingLinear(flyTime, 0, 1f,
                progress =>
                {
                    transform.position = Vector3.Lerp(startPos, endPos, progress);
                    transform.localScale =
                        Vector3.Lerp(startScale, endScale, progress);

                    if (!wasActionOnNear && progress >= 0.75f)
                    {
                        wasActionOnNear = true;
                        onNearAction?.Invoke();
                    }
                })
                .Action(() =>
                {
                    _text.gameObject.SetActive(false);
                    onFlyEnd?.Invoke();
                })
                .Wait(_waitAfterScoreEndFly)
                .Action(() => { onParticlesShowEnd?.Invoke(); });
        }

        /// <summary>
        /// Only stops the path; position, scale and text visibility keep their last values, so a
        /// caller reusing the view must reset them.
        /// </summary>
        public void ResetAnimation()
        {
            Path.StopPath();
        }
    }
}
