/*
 * Abstract curved mover that moves and shrinks an object toward a target as one progress value
 * goes from 0 to 1. Subclasses capture the start position and scale in Init, called from Awake,
 * and place the object in UpdatePos. The base scales the object from DefaultScale down to
 * DefaultScale times _targetScaleOffset. Run starts an eased tween on a per-frame path from the
 * point implied by the last SetProgress. Stop fades the tween's speed to zero, and ResetThis
 * cancels both paths and returns the object to progress 0.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims;
using UnityEngine;

namespace RocketGame.Bg
{
    public abstract class ACurvedMover : MonoBehaviour, IObjectProgress
    {
        [SerializeField]
        private Transform _targetPoint;

        [SerializeField]
        private AnimationCurve _animationCurve;

        [SerializeField]
        private EEasingType _easingType;

        [SerializeField]
        private float _duration;

        [SerializeField]
        private float _stoppingDuration = 2f;

        [SerializeField]
        private float _targetScaleOffset = 0.5f;

        [SerializeField]
        private float _maxGlobalProgress = 0.0625f;

        private float _stoppingRate = 1f;

        private CPath _stoppingPath = CPath.Create();
        private CPath _movingPath = CPath.Create();

        /// <summary>
        /// Set by subclasses in Init; both UpdatePos and UpdateScale measure from these values.
        /// </summary>
        protected Vector2 DefaultPosition;
        protected Vector2 DefaultScale;
        protected Transform TargetPoint => _targetPoint;
        protected AnimationCurve Curve => _animationCurve;

        private float _globalProgress;

        private void Awake()
        {
            Init();
        }

        protected abstract void Init();

        private void Update()
        {
            // The stopping path runs at real frame time, while the moving path is slowed by
            // _stoppingRate.
            _movingPath.DoUpdate(Time.deltaTime * _stoppingRate);
            _stoppingPath.DoUpdate(Time.deltaTime);
        }

        public void SetProgress(float globalProgress)
        {
            _globalProgress = globalProgress;
        }

        public void Run()
        {
            Move();
        }

        public void Stop()
        {
            _stoppingPath.StopPath();

            // Over _stoppingDuration the rate falls linearly from 1 to 0, so the movement slows
            // and halts rather than stopping abruptly.
            EasingPath.EasingLinear(_stoppingPath, _stoppingDuration, 1f, 0f, t =>
            {
                _stoppingRate = t;
            });
        }

        public void ResetThis()
        {
            _movingPath.StopPath();
            _stoppingPath.StopPath();

            _stoppingRate = 1f;
            UpdateObject(0f);
        }

        private void Move()
        {
            _movingPath.StopPath();

            // Progress above the maximum skips the tween and places the object at the end
            // immediately.
            if (_globalProgress > _maxGlobalProgress)
            {
                UpdateObject(1f);
                return;
            }

            var t = Mathf.Clamp01(_globalProgress / _maxGlobalProgress);
            // Example: the default maximum of 0.0625 with progress 0.0625 gives t of 1, a
            // zero-length tween from 1 to 1.
            EasingTools
                .GetEasingFunc(_easingType)
                .Invoke(_movingPath, _duration * (1f - t), t, 1f, UpdateObject);
        }

        private void UpdateObject(float value)
        {
            UpdatePos(value);
            UpdateScale(value);
        }

        protected abstract void UpdatePos(float value);

        private void UpdateScale(float value)
        {
           // Example: a scale of (2,2) with offset 0.5 reaches (1,1) at value 1.
           transform.localScale = Vector2.Lerp(DefaultScale , DefaultScale * _targetScaleOffset, value);
        }

    }
}
