/*
 * Places a UI element for the curved mover by lerping its anchored position toward the target's
 * anchored position, X linearly and Y through the curve.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims;
using UnityEngine;

namespace RocketGame.Bg
{
    public class CurvedMoverRect : ACurvedMover
    {

        private RectTransform _rectTransform;
        private RectTransform _targetPointRect;

        protected override void Init()
        {
            // The target must be a RectTransform; the as cast yields null otherwise.
            _targetPointRect = TargetPoint as RectTransform;
            _rectTransform = GetComponent<RectTransform>();
            DefaultPosition = _rectTransform.anchoredPosition;
            DefaultScale = _rectTransform.localScale;
        }

        protected override void UpdatePos(float value)
        {
            var newXPos = Mathf.Lerp(DefaultPosition.x, _targetPointRect.anchoredPosition.x, value);
            // LerpUnclamped lets curve values beyond 0..1 overshoot vertically.
            var newYPos = Mathf.LerpUnclamped(DefaultPosition.y, _targetPointRect.anchoredPosition.y, Curve.Evaluate(value));

            _rectTransform.anchoredPosition = new Vector2(newXPos, newYPos);
        }

    }
}
