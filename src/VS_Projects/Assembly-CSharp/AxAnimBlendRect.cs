/*
 * Moves a RectTransform between the pointStart and pointEnd local positions as the blend value
 * goes from 0 to 1, optionally pushing both ends apart by half the rect's size on chosen axes.
 */
using UnityEngine;

namespace org.ElvoMex.Tools
{
    [RequireComponent(typeof(RectTransform))]
    public class AxAnimBlendRect : AxAnimBlendPos
    {
        [SerializeField]
        protected bool addOffsetFromSizeX;
        [SerializeField]
        protected bool addOffsetFromSizeY;
        [SerializeField]
        protected bool invertOffsetX;
        [SerializeField]
        protected bool invertOffsetY;

        RectTransform _rt;
        Vector3 _offset;

        protected override void Start()
        {
            base.Start();

            _offset = Vector3.zero;
            if (addOffsetFromSizeX)
            {
                // For a rect 200 wide the offset is 100, so the start lies 100 left of pointStart
                // and the end 100 right of pointEnd; invertOffsetX flips both shifts.
                _offset.x = _rt.rect.size.x / 2;
            }
            if (addOffsetFromSizeY)
            {
                _offset.y = _rt.rect.size.y / 2;
            }

            if (invertOffsetX)
            {
                _offset.x *= -1;
            }
            if (invertOffsetY)
            {
                _offset.y *= -1;
            }
        }

        protected override void SetValues(float f)
        {
            _rt.localPosition = Vector3.Lerp(pointStart.localPosition - _offset, pointEnd.localPosition + _offset, f);
        }

        protected override void Init()
        {
            base.Init();
            _rt = GetComponent<RectTransform>();
        }
    }
}
