// Stand-in for Unity's UnityEngine (math): RectTransform's anchors, size and rect (no layout engine).
namespace UnityEngine
{
    // The anchored position is stored, as in Unity; localPosition's x and y follow from it, the
    // anchors, the pivot and the parent RectTransform's rect. A new one is 100 x 100, centred.
    public partial class RectTransform
    {
        private Vector2 _anchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 _anchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 _anchoredPosition;
        private Vector2 _sizeDelta = new Vector2(100f, 100f);
        private Vector2 _pivot = new Vector2(0.5f, 0.5f);

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        public Vector2 anchorMin
        {
            get { return _anchorMin; }
            set { _anchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return _anchorMax; }
            set { _anchorMax = value; }
        }

        public Vector2 anchoredPosition
        {
            get { return _anchoredPosition; }
            set { _anchoredPosition = value; }
        }

        public Vector2 sizeDelta
        {
            get { return _sizeDelta; }
            set { _sizeDelta = value; }
        }

        public Vector2 pivot
        {
            get { return _pivot; }
            set { _pivot = value; }
        }

        // In local space, around the pivot: size = sizeDelta + parent size * (anchorMax - anchorMin).
        public Rect rect
        {
            get
            {
                Vector2 size = _sizeDelta + Vector2.Scale(_anchorMax - _anchorMin, GetParentSize());
                return new Rect(-_pivot.x * size.x, -_pivot.y * size.y, size.x, size.y);
            }
        }

        // Sets sizeDelta on that axis so that rect has this size with the current anchors.
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 parentSize = GetParentSize();
            if (axis == Axis.Horizontal)
            {
                _sizeDelta.x = size - parentSize.x * (_anchorMax.x - _anchorMin.x);
            }
            else
            {
                _sizeDelta.y = size - parentSize.y * (_anchorMax.y - _anchorMin.y);
            }
        }

        // Bottom-left, top-left, top-right, bottom-right, in world space; needs an array of 4 or more.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                return;
            }
            Rect r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
        }

        internal override Vector3 ReadLocalPosition()
        {
            Vector2 xy = AnchorReference() + _anchoredPosition;
            return new Vector3(xy.x, xy.y, base.ReadLocalPosition().z);
        }

        internal override void WriteLocalPosition(Vector3 value)
        {
            _anchoredPosition = new Vector2(value.x, value.y) - AnchorReference();
            base.WriteLocalPosition(new Vector3(0f, 0f, value.z));
        }

        // Where the anchors put the pivot in the parent's space (the pivot blends spread anchors).
        private Vector2 AnchorReference()
        {
            RectTransform parentRect = parent as RectTransform;
            if (ReferenceEquals(parentRect, null))
            {
                return Vector2.zero;
            }
            Rect p = parentRect.rect;
            Vector2 anchor = new Vector2(
                Mathf.LerpUnclamped(_anchorMin.x, _anchorMax.x, _pivot.x),
                Mathf.LerpUnclamped(_anchorMin.y, _anchorMax.y, _pivot.y));
            return p.min + Vector2.Scale(p.size, anchor);
        }

        private Vector2 GetParentSize()
        {
            RectTransform parentRect = parent as RectTransform;
            return ReferenceEquals(parentRect, null) ? Vector2.zero : parentRect.rect.size;
        }
    }
}
