/*
 * Extension helpers for picking a random point within a RectTransform and counting a transform's
 * active direct children.
 */
using UnityEngine;

namespace SolreTec.Common.Utils
{
    public static class RectTransformUtils
    {
        /// <summary>
        /// The point is in the rect's local space, relative to its pivot, not in world coordinates.
        /// </summary>
        public static Vector2 GetRandomInsidePoint(this RectTransform rectTransform)
        {
            var min = rectTransform.rect.min;
            var max = rectTransform.rect.max;
            return new Vector2(Random.Range(min.x, max.x), Random.Range(min.y, max.y));
        }
        
        public static int GetActiveChildrenCount(this Transform transform)
        {
            if (!transform)
            {
                return 0;
            }
            
            if (transform.childCount == 0)
            {
                return 0;
            }
            
            var count = 0;
            for (var i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                // Uses activeSelf, so a child switched on itself counts even when a parent above
                // is inactive.
                if (!child || !child.gameObject || !child.gameObject.activeSelf)
                {
                    continue;
                }
                    
                count ++;
            }

            return count;
        }
    }
}
