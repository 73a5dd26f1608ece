/*
 * Subclasses supply the element index and count. Fractional index, click and Active have empty or
 * plain stored defaults to override. On awake the item caches its own RectTransform, which stays
 * null if the object has none.
 */
using UnityEngine;
using org.ElvoMex.Core;

namespace org.ElvoMex.Tools.Carousel
{
    /// <summary>
    /// Element of Carousel
    /// Process all Element manipulations
    /// </summary>
    public abstract class CarouselItem : Binder
    {
        public abstract int ElementIndex { get; set; }
        public abstract int ElementCount { get; }

        public RectTransform RectTransformThis { get; private set; }

        public virtual void SetElementFloatIndex(float f)
        {
        }

        public virtual void Click()
        {
        }

        public virtual bool Active { get; set; }

        public CarouselItem()
        {
            AddAwake(AwakeThis);
        }

        protected void AwakeThis()
        {
            RectTransformThis = GetComponent<RectTransform>();
        }
    }
}
