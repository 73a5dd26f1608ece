/*
 * Drives a particle system's velocity from an external progress value. SetProgress passes progress
 * through the active easing curve to pick a speed between speedRange.x and speedRange.y, then
 * scales the normalized start direction by that speed. Run and Stop only choose which curve later
 * SetProgress calls use.
 */
using System;
using UnityEngine;

namespace RocketGame.Bg
{
    [RequireComponent(typeof(ParticleSystem))]
    public class BackgroundStars : MonoBehaviour, IObjectProgress
    {
        public Vector2 directionStart;
        public Vector2 speedRange;
        public AnimationCurve easingPlay;
        public AnimationCurve easingStop;

        private ParticleSystem _ps;
        /// <summary>
        /// A module handle whose multiplier writes change the live particle system, so SetProgress
        /// needs no reassignment.
        /// </summary>
        private ParticleSystem.VelocityOverLifetimeModule _velocityOverLifetimeModule;

        private AnimationCurve _easingCurrent;

        private void Awake()
        {
            _ps = GetComponent<ParticleSystem>();
            _easingCurrent = easingPlay;
            _velocityOverLifetimeModule = _ps.velocityOverLifetime;
            // Normalizing lets speed alone set the magnitude, for example (3, 4) becomes (0.6,
            // 0.8).
            directionStart.Normalize();
        }

        public void SetProgress(float globalProgress)
        {
            // Mathf.Lerp clamps its third argument to 0..1, so with speedRange (1, 5) a curve
            // value of 0.5 gives speed 3.
            var speed = Mathf.Lerp(speedRange.x, speedRange.y, _easingCurrent.Evaluate(globalProgress));
            _velocityOverLifetimeModule.xMultiplier = speed * directionStart.x;
            _velocityOverLifetimeModule.yMultiplier = speed * directionStart.y;
        }

        public void Run()
        {
            _easingCurrent = easingPlay;
        }

        public void Stop()
        {
            _easingCurrent = easingStop;
        }

        public void ResetThis()
        {
        }
    }
}
