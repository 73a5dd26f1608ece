/*
 * Moves a world Transform to follow a canvas point, either every frame or every updateTime
 * seconds, keeping the target's own z.
 */
using System.Collections;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class RectPosCopyToWorld : MonoBehaviour
    {
        public bool IsActive { get; set; } = true;
        public Transform target;
        public PointCanvasToWorld2D pointCanvasToWorld2D;
        public float updateTime;
        public Vector3 offset;
        
        private float _screenSizeRate;

        private void Start()
        {
            // Aspect ratio relative to 16:9, computed once: 1920x1080 gives 1 and a portrait
            // 1080x1920 about 0.32. This value scales the offset.
            _screenSizeRate = (float)Screen.width / Screen.height / ((float) 16 / 9);
            StartCoroutine(OnSetPosCycle());
        }

        private void SetPos()
        {
            target.position = pointCanvasToWorld2D.GetPos(target.position.z) + offset * _screenSizeRate;
        }
        
        private IEnumerator OnSetPosCycle()
        {
            while (true)
            {
                // The wait comes first, so the first placement happens one frame or one interval
                // after Start.
                if(updateTime <= 0)
                    yield return null;
                else
                    yield return new WaitForSeconds(updateTime);
                
                if(IsActive)
                    SetPos();
            }
        }
    }
}
