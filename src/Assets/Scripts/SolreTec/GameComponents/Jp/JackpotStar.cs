/*
 * Flies a star from one point to another along a quadratic Bezier arc, then explodes and
 * deactivates itself. After _waitBeforeFlyTime, Play shows the circle and trail and eases progress
 * from 0 to 1 over _flyTime through _animCurve. It then bursts the particles and calls onPlayEnd.
 * After _timeToDeath it hides the star, disables the GameObject and calls onDeath.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace SolreTec.GameComponents.Jp
{
    public class JackpotStar : MonoBehaviourTool
    {
        [SerializeField] private Image _circleImage;
        [SerializeField] private TrailRenderer _trailRenderer;
        [SerializeField] private ParticleSystem _explosionParticles;
        [SerializeField] private AnimationCurve _animCurve;
        
        [Space]
        [SerializeField] private float _waitBeforeFlyTime = 0.3f;
        [SerializeField] private float _flyTime = 0.8f;
        [SerializeField] private float _timeToDeath = 0.7f;
        
        /// <summary>
        /// Covers the flight only, not the waits before and after it.
        /// </summary>
        public float TimePlayAnim => _flyTime;

        private void Activate()
        {
            if (_trailRenderer != null)
                _trailRenderer.enabled = true;
            
            // Stops and clears the particles, so a previous explosion does not show during a new
            // flight.
            _explosionParticles.Stop();
            _explosionParticles.Clear();
            _circleImage.gameObject.SetActive(true);
        }

        private void Deactivate()
        {
            if (_trailRenderer != null)
            {
                // Clears the trail before disabling it, so no streak from the old position shows
                // when the star reappears.
                _trailRenderer.Clear();
                _trailRenderer.enabled = false;
            }

            _circleImage.gameObject.SetActive(false);
        }

        private void ShowEndExplosion()
        {
            _explosionParticles.Play();
        }

        public void UpdatePosition(Vector3 startPos, Vector3 controlPoint, Vector3 targetPos, float t)
        {
            var newPos = Bezier(startPos, controlPoint, targetPos, t);
            transform.position = newPos;
        }
        
        /// <summary>
        /// t=0 gives p0 and t=1 gives p2. t=0.5 gives 0.25·p0 + 0.5·p1 + 0.25·p2.
        /// </summary>
        private Vector3 Bezier(Vector3 p0, Vector3 p1, Vector3 p2, float t)
        {
            var u = 1 - t;
            return u * u * p0 + 2 * u * t * p1 + t * t * p2;
        }

        public void Play(Vector3 from, Vector3 to, Action onPlayEnd, Action onDeath)
        {
            // Deactivates before moving to from, so the trail does not draw a line from the old
            // position.
            Deactivate();
            
            transform.position = from;
            // Places the control point at the midpoint, moved between 1 and 3 units down, so the
            // arc sags downward.
            var controlPoint = ((from + to) / 2) + Vector3.up * Random.Range(-1f, -3f); 

            // Restarting cancels any flight in progress.
            Path.StopPath();
            EasingPath
                .EasingLinear(Path.Wait(_waitBeforeFlyTime).Action(Activate), _flyTime, 0, 1, f =>
                {
                    UpdatePosition(
                        from,
                        controlPoint,
                        to, 
                        _animCurve.Evaluate(f));
                })
                .Action(() =>
                {
                    _circleImage.gameObject.SetActive(false);
                    ShowEndExplosion();
                    onPlayEnd?.Invoke();
                })
                .Wait(_timeToDeath)
                .Action(() =>
                {
                    Deactivate();
                    gameObject.SetActive(false);
                    onDeath?.Invoke();
                });
        }
    }
}
