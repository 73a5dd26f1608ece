/*
 * Fades a glow CanvasGroup in or out and starts or stops a particle system when the
 * "OnHyperSpeedStateChanged" event changes state. Both fades run on the inherited Path. Path is
 * stopped first, so a new fade takes over from whatever alpha the previous one reached. Fade time
 * is scaled by the distance left, so alpha always changes at the same rate.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace RocketGame.HyperSpeed
{
    public class HyperSpeedKfEffect : Binder
    {
        [SerializeField] private CanvasGroup _kfGlowBackground;
        [SerializeField] private ParticleSystem _kfParticles;
        [SerializeField] private float _showHideDelay = 0.4f;
        [SerializeField] private float _showHideTime = 0.5f;

        /// <summary>
        /// Starts false, which matches the hidden state set in Awake, so an initial false event
        /// does nothing.
        /// </summary>
        private bool _lastActive;

        public HyperSpeedKfEffect()
        {
            AddAwake(ResetAnimation);
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<bool>("OnHyperSpeedStateChanged", SetHyperSpeedAnimation);
        }

        private void SetHyperSpeedAnimation(bool isActive)
        {
            if (_lastActive == isActive) return;
            _lastActive = isActive;
            if (isActive) StartAnimation();
            else StopAnimation();
        }

        private void StartAnimation()
        {
            _kfParticles.Play();
            Path.StopPath();
            var startAlpha = _kfGlowBackground.alpha;
            // Example: alpha 0.4 and _showHideTime 0.5 give a 0.3 s fade-in after the delay. If
            // alpha is already 1, the duration is 0.
            var lambda = (1f - startAlpha) * _showHideTime;
            Path
                .Wait(_showHideDelay)
                .EasingLinear(lambda, startAlpha, 1f, (progress) => { _kfGlowBackground.alpha = progress; });
        }

        private void StopAnimation()
        {
            _kfParticles.Stop();
            Path.StopPath();
            var startAlpha = _kfGlowBackground.alpha;
            // A fully shown glow fades out over the whole _showHideTime, with no delay before it.
            var lambda = startAlpha * _showHideTime;
            Path
                .EasingLinear(lambda, startAlpha, 0f, (progress) => { _kfGlowBackground.alpha = progress; });
        }

        private void ResetAnimation()
        {
            _kfParticles.Stop();
            _kfParticles.Clear();
            _kfGlowBackground.alpha = 0f;
        }
    }
}
