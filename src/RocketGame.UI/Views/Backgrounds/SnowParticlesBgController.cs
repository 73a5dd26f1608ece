/*
 * Drives a snow particle effect from the round state. During betting it starts the particles if
 * enough betting time remains and schedules them to stop a fixed time before betting ends.
 * Entering play or lose, or disabling the object, cancels the scheduled stop and stops the
 * particles. _wasStarted keeps repeated betting updates from restarting a running effect, and the
 * inherited Path holds the pending delayed stop.
 */
using org.ElvoMex.Core.Path;
using RocketGame.UI.State;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;

namespace RocketGame.Bg
{
    public class SnowParticlesBgController : ARocketStateBehaviour
    {
        [SerializeField]
        private ParticleSystem _particles;

        [SerializeField]
        private float _betTimeStop = 2f;

        [SerializeField, Range(0f, 1f)]
        private float _noiseProbability = 0.5f;

        /// <summary>
        /// True from starting the particles until they stop; guards against repeated Play calls
        /// while state updates keep arriving in one betting phase.
        /// </summary>
        private bool _wasStarted;

        protected SnowParticlesBgController()
        {
            AddDisable(OnDisableThis);
        }

        private void OnDisableThis()
        {
            Path.StopPath();
            _wasStarted = false;
            _particles.Stop();
        }

        protected override void SetBetStatus()
        {
        }

        protected override void SetLoseStatus()
        {
            Path.StopPath();
            if (_wasStarted)
            {
                _wasStarted = false;
                _particles.Stop();
            }

        }

        protected override void SetPlayStatus()
        {
            Path.StopPath();
            if (_wasStarted)
            {
                _wasStarted = false;
                _particles.Stop();
            }
        }

        protected override void ApplyState(MwGameState state)
        {
            base.ApplyState(state);

            // Inactive objects are skipped, so no particles or timers start while hidden.
            if (!gameObject.activeSelf)
                return;

            if (state.Status != PEventGameState.Bet)
                return;

            Path.StopPath();

            // The time difference is divided by 1000, read as milliseconds; for example, 7500 left
            // gives 7.5 seconds.
            var timeBet = (state.EndTime - state.CurrentTime) / 1000f;
            var play = timeBet >= _betTimeStop;

            if (play && !_wasStarted)
            {
                _wasStarted = true;

                var noiseModule = _particles.noise;
                // Each start rolls whether the noise module is on, with a chance of about
                // _noiseProbability.
                noiseModule.enabled = Random.Range(0f, 0.9999f) < _noiseProbability;

                // Pre-simulates one full start lifetime from a restart so the snow is already
                // spread across the screen when playback begins.
                _particles.Simulate(_particles.main.startLifetime.constant, true, true);
                _particles.Play();
                // Example: 7.5 seconds of betting with the default 2-second margin stops the
                // particles after 5.5 seconds.
                var stopTime = timeBet - _betTimeStop;
                StopParticlesWithDelay(stopTime);
            }
            else
            {
                // If an update arrives with less than _betTimeStop left while particles are
                // running, they stop at once.
                if (!play && _wasStarted)
                {
                    _wasStarted = false;
                    _particles.Stop();
                }
            }
        }

        private void StopParticlesWithDelay(float delay)
        {
            Path.StopPath();
            Path.Wait(delay).Action(() => {
                _wasStarted = false;
                _particles.Stop();
            });
        }
    }
}
