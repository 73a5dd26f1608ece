/*
 * Pins this object to a fixed point of a camera's viewport, optionally shifted by a pixel offset,
 * keeping either its own z or a fixed z. Awake and OnEnable resolve the camera, snapshot the
 * inputs with CacheState and place the object at once. LateUpdate then places it every frame or,
 * with updateEveryFrame off, only when HasChanged sees a new screen size, a changed setting or a
 * new orthographic size.
 */
using UnityEngine;

namespace SolreTec.Common.Tools.CameraTools
{

    public sealed class StickToCameraViewportPoint : MonoBehaviour
    {
        [Header("Viewport (0..1)")]
        [SerializeField] private Vector2 viewport01 = new Vector2(1f, 0f);

        [Header("Offset")]
        [SerializeField] private Vector2 offsetPixels = Vector2.zero;

        [Header("Depth")]
        [SerializeField] private bool keepWorldZ = true;
        [SerializeField] private Camera cam;
        [SerializeField] private float fixedWorldZ;

        [Header("Update")]
        [SerializeField] private bool updateEveryFrame = true;

        private Transform _t;

        /// <summary>
        /// Snapshot compared by HasChanged; camera position and rotation are not part of it, so
        /// with updateEveryFrame off, moving the camera does not re-place the object.
        /// </summary>
        private float   _lastOrthoSize;
        private int     _lastW, _lastH;
        private Vector2 _lastViewport;
        private Vector2 _lastOffset;
        private bool    _lastKeepWorldZ;
        private float   _lastFixedWorldZ;

        private void Awake()
        {
            _t = transform;
            if (cam == null)
                cam = Camera.main;

            CacheState();
            Apply();
        }

        private void OnEnable()
        {
            if (_t == null)
                _t = transform;
            if (cam == null)
                cam = Camera.main;

            CacheState();
            Apply();
        }

        private void LateUpdate()
        {
            if (!updateEveryFrame)
            {
                if (!HasChanged())
                    return;
                CacheState();
            }

            Apply();
        }

        private bool HasChanged()
        {
            var w = Screen.width;
            var h = Screen.height;

            if (_lastW != w || _lastH != h)
                return true;

            if (_lastViewport != viewport01)
                return true;
            if (_lastOffset != offsetPixels)
                return true;
            if (_lastKeepWorldZ != keepWorldZ)
                return true;
            if (!Mathf.Approximately(_lastFixedWorldZ, fixedWorldZ))
                return true;

            // Size is compared only for orthographic cameras; a perspective field-of-view change
            // is not detected.
            if (cam != null && cam.orthographic)
            {
                if (!Mathf.Approximately(_lastOrthoSize, cam.orthographicSize))
                    return true;
            }

            return false;
        }

        private void CacheState()
        {
            _lastW          = Screen.width;
            _lastH          = Screen.height;
            _lastViewport   = viewport01;
            _lastOffset     = offsetPixels;
            _lastKeepWorldZ = keepWorldZ;
            _lastFixedWorldZ = fixedWorldZ;
            _lastOrthoSize  = cam != null ? cam.orthographicSize : 0f;
        }

        private void Apply()
        {
            if (cam == null)
                return;

            // Depth for ViewportToWorldPoint is the distance between the z coordinates of the
            // target and the camera.
            float worldZ = keepWorldZ
                ? Mathf.Abs(_t.position.z - cam.transform.position.z)
                : Mathf.Abs(fixedWorldZ - cam.transform.position.z);

            var vp = new Vector3(viewport01.x, viewport01.y, worldZ);
            var wp = cam.ViewportToWorldPoint(vp);

            if (offsetPixels != Vector2.zero)
            {
                if (cam.orthographic)
                {
                    // One screen pixel in world units, taken from the vertical extent and used for
                    // both axes. Example: size 5 on a 1000-pixel-high screen gives 0.01, so an
                    // offset of (20, 0) moves 0.2 units along the camera's right.
                    float worldPerPixelY = cam.orthographicSize * 2f / Screen.height;
                    wp += cam.transform.right * (offsetPixels.x * worldPerPixelY);
                    wp += cam.transform.up    * (offsetPixels.y * worldPerPixelY);
                }
                else
                {
                    // Perspective scale depends on depth, so the offset is added in screen space
                    // and converted back at the same depth.
                    var sp = cam.WorldToScreenPoint(wp);
                    sp.x += offsetPixels.x;
                    sp.y += offsetPixels.y;
                    wp = cam.ScreenToWorldPoint(sp);
                }
            }

            // z is set explicitly here, overriding whatever z the conversions produced.
            wp.z = keepWorldZ ? _t.position.z : fixedWorldZ;
            _t.position = wp;
        }

        /// <summary>
        /// Inverse of Apply: reads the current viewport position into viewport01, and the current z
        /// into fixedWorldZ when not keeping z, then refreshes the snapshot so HasChanged does not
        /// react to it.
        /// </summary>
        private void CaptureCurrentViewport()
        {
            if (cam == null)
                cam = Camera.main;
            if (cam == null)
                return;

            var vp = cam.WorldToViewportPoint(transform.position);
            viewport01 = new Vector2(vp.x, vp.y);

            if (!keepWorldZ)
                fixedWorldZ = transform.position.z;

            CacheState();
        }
    }
}
