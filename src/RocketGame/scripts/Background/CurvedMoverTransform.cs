/*
 * Places an object for the curved mover in world space. X is lerped linearly and Y through the
 * curve toward the target's world position, keeping the object's current z.
 */
using UnityEngine;

namespace RocketGame.Bg
{
    public class CurvedMoverTransform : ACurvedMover
    {
        private Transform _transform;
        protected override void Init()
        {
            _transform = transform;
            // Only the x and y of the world position are kept.
            DefaultPosition = _transform.position;
            DefaultScale = _transform.localScale;
        }

        protected override void UpdatePos(float value)
        {
            var newXPos = Mathf.Lerp(DefaultPosition.x, TargetPoint.position.x, value);
            var newYPos = Mathf.LerpUnclamped(DefaultPosition.y, TargetPoint.position.y, Curve.Evaluate(value));

            _transform.position = new Vector3(newXPos, newYPos, _transform.position.z);
        }
    }
}
