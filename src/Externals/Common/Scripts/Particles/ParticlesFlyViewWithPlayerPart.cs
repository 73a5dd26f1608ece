/*
 * Drives one UI particle effect through a timed sequence: an optional delay, playing the particle,
 * another delay, a curved flight to a world point, then two callbacks with an optional pause
 * between them. Every step is queued on the component's Path in order, so each runs after the one
 * before, and CollectAnimated first stops whatever was queued earlier. The flight moves the
 * transform's local position along a quadratic Bezier curve whose control point sits off the
 * midpoint by a configurable offset.
 */
using System;
using Coffee.UIExtensions;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Runtime.Scripts.Utils;
using UnityEngine;

namespace SolreTec.Common.Tools.Particles
{
    public class ParticlesFlyViewWithPlayerPart : MonoBehaviourPath, IDisposable
    {
        [SerializeField] private UIParticle _particleSystem;
        
        [Space]
        [SerializeField] private float _waitBeforeShowTime = 0.2f;
        [SerializeField] private float _waitShowTime = 0.8f;
        [SerializeField] private Vector2 _controlDelta = new Vector2(0, 250f);
        [Space]
        [SerializeField] private float _waitOnEndTime;

        [Space]
        [SerializeField] private ParticleSystem[] _playerPartParticles;

        public float Scale
        {
            get => _particleSystem.scale;
            set => _particleSystem.scale = value;
        }

        public float PlayerPartScale
        {
            get
            {
                // With no player-part particles the scale reads as 1; otherwise the first one's x
                // scale stands for all, since the setter writes the same uniform scale to each of
                // them.
                if(_playerPartParticles == null || _playerPartParticles.Length == 0)
                    return 1;

                return _playerPartParticles[0].transform.localScale.x;
            }

            set
            {
                if(_playerPartParticles.Length > 0)
                {
                    var newScale = new Vector3(value, value, value);
                    foreach(var t in _playerPartParticles)
                    {
                        t.transform.localScale = newScale;
                    }
                }
            }
        }

        private CPath _flyStarPath;

        public void ResetGraphics()
        {
            _particleSystem.Clear();
            _particleSystem.Stop();
        }

        public void CollectAnimated(Vector3 endPointGlobal, float flyTime, Action onFlyEnd = null,
            Action afterFlyEnd = null, Vector2? customControlDelta = null)
        {
            // Stopping first discards any sequence still queued from an earlier call, so a reused
            // instance starts its timeline fresh.
            Path.StopPath();

            if(_waitBeforeShowTime > 0)
                Path.Wait(_waitBeforeShowTime);

            Path.Action(ShowStarAnim);

            if(_waitShowTime > 0)
                Path.Wait(_waitShowTime);

            AddFlyToPositionAnimation(endPointGlobal, flyTime, customControlDelta);
            Path.Action(() => onFlyEnd?.Invoke());

            if(_waitOnEndTime > 0) Path.Wait(_waitOnEndTime);
            Path.Action(() => afterFlyEnd?.Invoke());
        }

        private void ShowStarAnim()
        {
            _particleSystem.Play();
        }

        private void AddFlyToPositionAnimation(Vector3 endPointGlobal, float flyTime, Vector2? customControlDelta = null)
        {
            var startPos = transform.localPosition;
            var endPos = startPos;
            var controlPos = startPos;

            // Positions are read when this step runs, not when it is queued, because the waits
            // before it may let the transform or its parent move; the end point is converted into
            // the parent's local space to match localPosition.
            Path.Add(() =>
            {
                startPos = transform.localPosition;
                endPos = transform.parent.InverseTransformPoint(endPointGlobal);

                var currentControlDelta = customControlDelta ?? _controlDelta;

                // Example: start (0,0), end (100,0) and delta (0,250) give control (50,250), so
                // the flight arcs 250 units up; z uses the plain midpoint.
                controlPos = new Vector3((startPos.x + endPos.x) * 0.5f + currentControlDelta.x,
                    (startPos.y + endPos.y) * 0.5f + currentControlDelta.y,
                    (startPos.z + endPos.z) * 0.5f);

                return Status.Immediately;
            });

            // Progress runs from 0 to 1 over flyTime with sine ease-in-out, placing the transform
            // on the curve each tick.
            EasingPath.EasingSineEaseInOutFixed(Path, flyTime, 0, 1, progress =>
            {
                transform.localPosition = MathUtils.Bezier2(startPos, controlPos, endPos, progress);
            });
        }

        public void Dispose()
        {
            _flyStarPath?.StopPath();
            _flyStarPath = null;
        }
    }
}
