/*
 * Shows the reward gained when the piggy breaks. Particles fly to the text, and the text counts up
 * from zero while scaling along curves. It then shrinks away with a particle burst and notifies
 * the player state machines. One Path sequence orders these steps after the break event. The
 * amount shown is the latest value received through OnGameRewardChanged, and a reset event only
 * stops the text animation.
 */
using System.Collections.Generic;
using Coffee.UIExtensions;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.MVCS;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common.Tools.Particles;
using SolreTec.Piggy.Tools;
using TMPro;
using UnityEngine;

namespace SolreTec.Piggy.Views.PiggyBank
{
    public class PiggyResultTextView : Binder
    {
        [SerializeField] private TMP_Text        _textView;
        [SerializeField] private AxAnim          _textAnim;
        [SerializeField] private Transform       _textEndPos;
        [SerializeField] private float           _flyParticlesDelay = 1.7f;
        [SerializeField] private float           _flyParticlesTime = 0.4f;
        [SerializeField] private int             _flyParticlesCount = 5;
        [SerializeField] private float           _flyParticlesIntervals = 0.1f;
        [SerializeField] private float           _scaleEndAnimationTime = 1f;
        [SerializeField] private AnimationCurve  _scaleAnimationCurve;
        [Space]
        [SerializeField] private ParticlesQueueFlyController[] _particles;
        [Space]
        [SerializeField] private AnimationCurve  _scaleOnEndAnimationCurve;
        [SerializeField] private UIParticle      _scaleEndParticles;

        /// <summary>
        /// The counter starts this long before the first flying particle arrives.
        /// </summary>
        private float FLY_PARTICLES_TIME_SHIFT = 0.2f;
        
        private long _currentGameReward = 0;

        protected override void BindOnStart()
        {
            base.BindOnStart();

            AutoBind(nameof(Emit.PiggyBankEmits.OnShowPiggyBreak), OnShowPiggyBreak);
            AutoBind(nameof(Emit.PiggyBankEmits.OnResetPiggyState), OnResetPiggyState);
            AutoBind<long>(nameof(Emit.MiddlewareEmits.OnGameRewardChanged), OnGameRewardChanged);

            _textAnim.Stop();
        }

        private void OnShowPiggyBreak()
        {
            _textAnim.Play();
            _textView.text = GetTotalGotScoreTest(0);
            _textView.transform.localScale = Vector3.zero;
            
            // Restarts the sequence if a break event arrives while one is running.
            Path.StopPath();
            // With the defaults, particles launch at 1.7 s and each flies for 0.4 s, five of them
            // 0.1 s apart, so they arrive from 2.1 s to 2.5 s. The wait of 0.4 - 0.2 s starts the
            // count-up at 1.9 s. Its length of (5 - 1) * 0.1 + 0.2 = 0.6 s ends it as the last
            // particle lands.
            Path.Wait(_flyParticlesDelay)
                .Action(FlyParticles)
                .Wait(_flyParticlesTime-FLY_PARTICLES_TIME_SHIFT)
                .EasingLinear((_flyParticlesCount - 1) * _flyParticlesIntervals + FLY_PARTICLES_TIME_SHIFT,
                    0, 1, (progress) =>
                    {
                        // Counts from 0 to the cached reward, truncated to long: a reward of 1000
                        // at progress 0.5 shows "+500" as formatted by GameUtils.
                        _textView.text = GetTotalGotScoreTest((long)Mathf.Lerp(0, _currentGameReward, progress));
                        var scale = _scaleAnimationCurve.Evaluate(progress);
                        _textView.transform.localScale = new Vector3(scale, scale, scale);
                    })
                .EasingLinear(_scaleEndAnimationTime, 0, 1, progress =>
                {
                    var scale = _scaleOnEndAnimationCurve.Evaluate(progress);
                    _textView.transform.localScale = new Vector3(scale, scale, scale);
                })
                .Action(() =>
                {
                    _textView.transform.localScale = Vector3.zero;
                    _scaleEndParticles.Play();
                })
                .Stop(SendOnBlowUpEvent);
        }

        private string GetTotalGotScoreTest(long scores)
        {
            // Zero or less yields an empty string, so the text stays blank at the start instead of
            // showing +0.
            if (scores <= 0)
                return string.Empty;

            return "+" + GameUtils.FormatValue(scores);
        }

        private void OnResetPiggyState()
        {
            _textAnim.Stop();
        }

        private void FlyParticles()
        {
            // Particles go under the container from the Model, or under this view if none is set.
            var particlesParent = Model.Get<Transform>("ParticlesContainer", transform);
            foreach (var particle in _particles)
            {
                particle.CollectAnimated(particle.transform.position, _textEndPos.position, particlesParent, _flyParticlesTime, _flyParticlesCount, _flyParticlesIntervals);
            }
        }

        private void SendOnBlowUpEvent()
        {
            // Each FSM in the Model's list gets the event; with no list set, the empty default
            // means none do.
            var players = Model.Get<List<FSM>>("playerfsms", new List<FSM>());

            players?.ForEach((fsm) =>
            {
                fsm.Invoke("OnBreakPiggyAnimationEnd");
            });
        }

        private void OnGameRewardChanged(long gameReward)
        {
            _currentGameReward = gameReward;
        }
    }
}
