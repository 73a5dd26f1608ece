/*
 * Moves a UI element from its starting anchored position toward a target RectTransform. X follows
 * the eased progress linearly, and Y is shaped by an animation curve. Run starts an eased tween on
 * a path that Update advances each frame. The progress last passed to SetProgress decides where
 * along the route the tween starts and how much of the duration remains. Stop does not halt the
 * tween directly; it fades a time multiplier from 1 to 0, so the movement slows to rest. ResetThis
 * cancels both paths and snaps the element back.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims;
using UnityEngine;

namespace RocketGame.Bg
{
    public class CurvedMoverSimple : MonoBehaviour, IObjectProgress
    {
        [SerializeField]
        private RectTransform _targetPoint;

        [SerializeField]
        private AnimationCurve _animationCurve;
        [SerializeField]
        private EEasingType _easingType;
        [SerializeField]
        private float _duration;

        [SerializeField]
        private float _targetScaleOffset = 0.5f;

        [SerializeField]
        private float _maxGlobalProgress = 0.0625f;

        [SerializeField]
        private float _stoppingDuration = 2f;

        private RectTransform _rectTransform;
        /// <summary>
        /// Captured in Awake, so the element's position at that moment is the start of the route
        /// and the place ResetThis returns it to.
        /// </summary>
        private Vector2 _defaultPosition;
        private float _globalProgress;
        /// <summary>
        /// Multiplier on the moving path's time step: 1 runs at normal speed and 0 freezes the
        /// movement.
        /// </summary>
        private float _stoppingRate = 1f;

        private CPath _stoppingPath = CPath.Create();
        private CPath _movingPath = CPath.Create();

        private void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
            _defaultPosition = _rectTransform.anchoredPosition;
        }

        private void Update()
        {
            // The moving path is slowed by _stoppingRate, while the stopping path uses real frame
            // time so the fade itself is not slowed.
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
            _rectTransform.anchoredPosition = _defaultPosition;
        }

        private void Move()
        {
            _movingPath.StopPath();

            if (_globalProgress > _maxGlobalProgress)
            {
                UpdatePos(1f);
                return;
            }

            // Example: with the default maximum of 0.0625 and progress 0.03125, t is 0.5, so the
            // tween runs from 0.5 to 1 over half of _duration.
            var t = Mathf.Clamp01(_globalProgress / _maxGlobalProgress);
            EasingTools
                .GetEasingFunc(_easingType)
                .Invoke(_movingPath, _duration * (1f - t), t, 1f, UpdatePos);
        }

        private void UpdatePos(float value)
        {
            var newXPos = Mathf.Lerp(_defaultPosition.x, _targetPoint.anchoredPosition.x, value);
            // LerpUnclamped lets curve values outside 0..1 overshoot above or below the endpoints,
            // while X stays clamped.
            var newYPos = Mathf.LerpUnclamped(_defaultPosition.y, _targetPoint.anchoredPosition.y, _animationCurve.Evaluate(value));

            _rectTransform.anchoredPosition = new Vector2(newXPos, newYPos);
        }
    }
}
