/*
 * Stretches a particle system's shape to cover an orthographic camera's view and optionally moves
 * the emitter with the camera. Start resolves the camera and applies once; Update re-applies only
 * for an orthographic camera and only when screen size, orthographic size, aspect or the camera
 * itself changed. Camera movement alone does not trigger it.
 */
using SolreTec.Common.GameComponents;

using UnityEngine;

namespace SolreTec.Common.Tools.Particles.SolreTec.Common.Tools.Particles
{
    [RequireComponent(typeof(ParticleSystem))]
    public sealed class ParticlesCameraFitter : MonoBehaviour
    {
        [SerializeField] private Camera  targetCamera;
        [SerializeField] private float   zOffset;
        [SerializeField] private bool    followCameraPosition = true;

        private ParticleSystem            ps;
        private ParticleSystem.ShapeModule shape;

        private int   lastW, lastH;
        private float lastOrtho;
        private float lastAspect;
        private Camera lastCam;

        private void Start()
        {
            ps    = GetComponent<ParticleSystem>();
            // The ShapeModule is a handle onto the system, so later writes to shape.scale take
            // effect on it.
            shape = ps.shape;
            if (!targetCamera)
                targetCamera = Camera.main;

            CacheNow();
            Apply();
        }

        private void Update()
        {
            if (!targetCamera || !targetCamera.orthographic)
                return;

            if (Screen.width == lastW &&
                Screen.height == lastH &&
                Mathf.Approximately(targetCamera.orthographicSize, lastOrtho) &&
                Mathf.Approximately(targetCamera.aspect, lastAspect) &&
                targetCamera == lastCam)
                return;

            CacheNow();
            Apply();
        }

        private void CacheNow()
        {
            lastW      = Screen.width;
            lastH      = Screen.height;
            lastOrtho  = targetCamera ? targetCamera.orthographicSize : 0f;
            lastAspect = targetCamera ? targetCamera.aspect : 0f;
            lastCam    = targetCamera;
        }

        private void Apply()
        {
            var h = targetCamera.orthographicSize * 2f;
            // Visible area: size 5 and aspect 16:9 give h = 10 and w ≈ 17.78 world units.
            var w = h * targetCamera.aspect;

            var parentScale = transform.parent ? transform.parent.lossyScale : Vector3.one;
            // Dividing by the parent's lossy scale cancels its scaling of the shape; an axis near
            // zero counts as 1 to avoid dividing by zero.
            var sx          = Mathf.Abs(parentScale.x) < 1e-6f ? 1f : parentScale.x;
            var sy          = Mathf.Abs(parentScale.y) < 1e-6f ? 1f : parentScale.y;

            shape.scale = new Vector3(w / sx, h / sy, shape.scale.z);

            if (!followCameraPosition)
                return;

            var camPos = targetCamera.transform.position;
            transform.position = new Vector3(camPos.x, camPos.y, camPos.z + zOffset);
        }
    }
}
