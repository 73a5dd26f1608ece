/*
 * Positions and scales an object directly on each SetProgress call rather than through a timed
 * tween. Progress is divided by _maxGlobalProgress, clamped to 0..1 and shaped by the animation
 * curve. The result goes to the subclass's UpdatePos and to the base's scale lerp. Stop freezes
 * the object by ignoring further progress until ResetThis clears the block and returns it to the
 * start.
 */
using UnityEngine;

namespace RocketGame.Bg
{
    public abstract class ACurvedProgressMover : MonoBehaviour, IObjectProgress
    {
        [SerializeField]
        private Transform _targetPoint;

        [SerializeField]
        private AnimationCurve _animationCurve;

        [SerializeField]
        private float _duration;

        [SerializeField]
        private float _stoppingDuration = 2f;

        [SerializeField]
        private float _targetScaleOffset = 0.5f;

        [SerializeField]
        private float _maxGlobalProgress = 0.0625f;

        protected Vector2 DefaultPosition;
        protected Vector2 DefaultScale;
        protected Transform TargetPoint => _targetPoint;
        protected AnimationCurve Curve => _animationCurve;

        private float _globalProgress;

        /// <summary>
        /// Set by Stop and cleared only by ResetThis.
        /// </summary>
        private bool _isBlockedByStop;

        private void Awake()
        {
            Init();
        }

        protected abstract void Init();

        public void SetProgress(float globalProgress)
        {
            if (_isBlockedByStop)
                return;

            _globalProgress = globalProgress;
            // Example: the default maximum of 0.0625 with progress 0.03125 gives t of 0.5;
            // progress of 0.1 clamps to 1.
            var t = Mathf.Clamp01(_globalProgress / _maxGlobalProgress);
            // The curve output, not the raw t, is the value passed to position and scale.
            var normalizedLerp = _animationCurve.Evaluate(t);

            UpdateObject(normalizedLerp);
        }

        public void Run()
        {
        }

        public void Stop()
        {
            _isBlockedByStop = true;
        }

        public void ResetThis()
        {
            _isBlockedByStop = false;
            UpdateObject(0f);
        }

        private void Move()
        {
            if (_globalProgress > _maxGlobalProgress)
            {
                UpdateObject(1f);
                return;
            }

            var t = Mathf.Clamp01(_globalProgress / _maxGlobalProgress);
        }

        private void UpdateObject(float value)
        {
            UpdatePos(value);
            UpdateScale(value);
        }

        protected abstract void UpdatePos(float value);

        private void UpdateScale(float value)
        {
            // Example: a scale of (2,2) with offset 0.5 shrinks to (1.5,1.5) at value 0.5.
            transform.localScale = Vector2.Lerp(DefaultScale, DefaultScale * _targetScaleOffset, value);
        }
    }
}
