/*
 * Maps this UI element's position into world space through the parent canvas's camera, falling
 * back to the main camera. Start must run before GetPos, which can also override the resulting z.
 */
using org.ElvoMex.Core.Utils;
using UnityEngine;

namespace SolreTec.Common.Tools
{

    public class PointCanvasToWorld2D : MonoBehaviour
    {
        private Camera _cameraMain;
        private void Start()
        {
            _cameraMain = GetComponentInParent<Canvas>()?.worldCamera ?? Camera.main;
        }

        public Vector3 GetPos(float? z = null)
        {
            var pos = _cameraMain.ScreenToWorldPoint(RectTransformUtility.WorldToScreenPoint(_cameraMain, transform.position));
            if (z != null)
            {
                pos = pos.SetZ(z.Value);
            }
                
            return pos;
        }
    }
}
