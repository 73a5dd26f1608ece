/*
 * Positions an object for the progress mover in world space toward the target. Its start can
 * optionally be recorded as a local position.
 */
using UnityEngine;

namespace RocketGame.Bg
{
    public class CurvedProgressMoverTransform : ACurvedProgressMover
    {
        [SerializeField]
        private bool _useLocalPos;

        private Transform _transform;

        protected override void Init()
        {
            _transform = transform;
            // With _useLocalPos the start is stored in the parent's local space instead of world
            // space.
            DefaultPosition = _useLocalPos
                ? (Vector2) _transform.localPosition
                : (Vector2) _transform.position;
            DefaultScale = _transform.localScale;
        }

        protected override void UpdatePos(float value)
        {
            Vector2 pos;
            if (!_useLocalPos)
            {
                pos = DefaultPosition;
            }
            else
            {
                // The local start is converted to world space on every update, so a moving parent
                // also moves the start of the route.
                pos = _transform.parent.TransformPoint(DefaultPosition);
            }

            var newXPos = Mathf.Lerp(pos.x, TargetPoint.position.x, value);
            var newYPos = Mathf.LerpUnclamped(pos.y, TargetPoint.position.y, Curve.Evaluate(value));

            // Only x and y change; z keeps its current value.
            _transform.position = new Vector3(newXPos, newYPos, _transform.position.z);
        }
    }
}
