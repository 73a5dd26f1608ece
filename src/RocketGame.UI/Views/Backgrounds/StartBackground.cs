/*
 * Scrubs a paused Animator by a rate value. While running, the rate grows each frame, is clamped
 * to the time of m_TimeCurve's last key, and is mapped through that curve to the current state's
 * normalized time. The bet status eases the rate back to zero and restarts child objects. The play
 * status starts advancing. The lose status eases the speed scale to zero and then halts.
 */
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims;
using RocketGame.UI.State;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.Bg
{
    public class StartBackground: ARocketStateBehaviour
    {
        [SerializeField]
        private Gradient m_Gradient;

        [SerializeField]
        private Image[] m_FillImages;

        [SerializeField]
        private AnimationCurve m_TimeCurve;

        private StartedBGObject[] _startedBgObjects;

        [Header("Lose")]
        [SerializeField]
        private float timeStop;
        [SerializeField]
        private EEasingType easingStop;

        [Header("Reset")]
        [SerializeField]
        private float timeToStart;

        [SerializeField]
        private EEasingType easingReset;

        private bool _isRun;

        private Animator _animatorBg;
        private float _rate;

        [Header("Play")]
        [SerializeField]
        private float speedPlayRate = 1f;
        private float _speedScale = 1f;
        private float _ratePlayMax = 10f;

        public StartBackground()
        {
            AddAwake(Init);
            AddStart(StartThis);
            AddUpdate(UpdateThis);
        }

        private void Init()
        {
            _animatorBg = GetComponent<Animator>();
            _startedBgObjects = GetComponentsInChildren<StartedBGObject>();
            // With speed zero the animator never advances on its own; its pose comes only from
            // SetAnim.
            _animatorBg.speed = 0;
        }

        private void StartThis()
        {
            // Last() throws on a curve with no keys; if the keys end at time 8, the rate is capped
            // at 8.
            _ratePlayMax = m_TimeCurve.keys.Last().time;
            SetAnim(0f);
        }

        private void UpdateThis()
        {
            if (!_isRun || _rate > _ratePlayMax)
                return;

            // With speedPlayRate 1 and _speedScale 0.5, the rate grows by 0.5 per second.
            SetAnim(_rate + speedPlayRate * _speedScale * Time.deltaTime);
        }

        protected override void SetBetStatus()
        {
            _isRun = false;
            // Reapplies the current rate so the pose matches the value the eased reset starts
            // from.
            SetAnim(_rate);
            MoveToStartPos();
            foreach (var bgObject in _startedBgObjects)
            {
                bgObject.Restart();
            }
        }

        protected override void SetPlayStatus()
        {
            Run();

            foreach (var bgObject in _startedBgObjects)
            {
                bgObject.Run();
            }
        }

        protected override void SetLoseStatus()
        {
            Stop();
        }

        private void SetAnim(float value)
        {
            _rate = Mathf.Clamp(value, 0f, _ratePlayMax);
            // A state hash of 0 sets the time of layer 0's current state instead of switching
            // states.
            _animatorBg.Play(0, 0, m_TimeCurve.Evaluate(_rate));
        }

        private void Run()
        {
            _isRun = true;
            // Stop and MoveToStartPos leave the scale at or near zero, so it is restored here.
            _speedScale = 1f;
            foreach (var image in m_FillImages)
            {
                image.color = m_Gradient.Evaluate(0f);
            }
        }

        private void Stop()
        {
            // Filled inside the queued action, so the ease-down starts from _speedScale as it is
            // when that action runs; 1 is only the initial value.
            var speedCurrent = 1f;
            Path.StopPath();
            Path.Action(() =>
            {
                speedCurrent = _speedScale;
            });

            EasingTools.GetEasingFunc(easingStop)
                .Invoke(Path, timeStop, 0f, 1f, f =>
                {
                    // From a speed of 1, an eased value of 0.25 gives a scale of 0.75.
                    _speedScale = Mathf.Lerp(speedCurrent, 0f, f);
                })
                .Action(() =>
                {
                    // Stops UpdateThis from advancing once the speed has reached zero.
                    _isRun = false;
                });
        }

        private void MoveToStartPos()
        {
            var currentRate = _rate;
            // Zero speed and a stopped state keep UpdateThis from moving the rate while the reset
            // ease drives it.
            _speedScale = 0f;
            _isRun = false;
            Path.StopPath();
            EasingTools.GetEasingFunc(easingReset)
                .Invoke(Path, timeToStart, 0f, 1f, f =>
                {
                    // Starting from a rate of 6, f = 0.5 sets the rate to 3.
                    SetAnim(Mathf.Lerp(currentRate, 0f, f));
                });
        }
    }
}
