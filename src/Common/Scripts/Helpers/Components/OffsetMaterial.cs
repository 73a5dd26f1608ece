/*
 * Scrolls two float shader properties on a material every frame, wrapping each into its own range,
 * and writes both back to zero when the component is destroyed. The per-frame step on each axis is
 * direction component times speed times frame time. StartOffset and StopOffset ease speed up to a
 * maximum or down to zero through the shared Path, and StartThis normalizes the direction assigned
 * in the inspector.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace RocketGame.Tools
{
    public class OffsetMaterial : MonoBehaviourTool
    {
        public Material material;
        public Vector2 offsetDir;
        public float speed;
        
        public Vector2 rangeOffsetX = new Vector2(0, 1);
        public Vector2 rangeOffsetY = new Vector2(0, 1);
        
        /// <summary>
        /// Property ids are cached once so per-frame Get/SetFloat calls avoid string lookups.
        /// </summary>
        private static readonly int OffsetUvX = Shader.PropertyToID("_OffsetUvX");
        private static readonly int OffsetUvY = Shader.PropertyToID("_OffsetUvY");

        public OffsetMaterial()
        {
            AddStart(StartThis);
            AddUpdate(UpdateThis);
            AddDestroy(OnDestroyThis);
        }
        
        void StartThis()
        {
            offsetDir.Normalize();
        }

        void OnDestroyThis()
        {
            material.SetFloat(OffsetUvX, 0);
            material.SetFloat(OffsetUvY, 0);
        }

        void UpdateThis()
        {
            OffsetAxis(OffsetUvX, offsetDir.x, rangeOffsetX);
            OffsetAxis(OffsetUvY, offsetDir.y, rangeOffsetY);
        }

        void OffsetAxis(int floatName, float offset, Vector2 range)
        {
            // The new value is read back from the material each frame, so the material itself
            // holds the scroll state between frames.
            var f = material.GetFloat(floatName) + offset * speed * Time.deltaTime;
            // Wrap example with range (0, 1): 0.98 plus a step of 0.05 gives 1.03, which becomes
            // 1.03 - 1 + 0 = 0.03; a negative step from 0.02 to -0.03 becomes -0.03 - 0 + 1 =
            // 0.97.
            if (f > range.y)
            {
                f = f - range.y + range.x;
            }
            else if (f < range.x)
            {
                f = f - range.x + range.y;
            }

            material.SetFloat(floatName, f);
        }

        public void StartOffset(float time, float maxSpeed, Vector2 offset)
        {
            // Unlike the inspector value, this direction is not normalized, so its length scales
            // the scroll speed.
            offsetDir = offset;
            
            Path.StopPath();
            // Easing starts from the current speed, so a call made mid-ramp continues smoothly
            // instead of jumping.
            EasingPath.EasingLinear(Path, time, speed, maxSpeed, f => speed = f);
        }

        public void StopOffset(float time)
        {
            Path.StopPath();
            // Only speed eases to zero; the offsets keep whatever values they had reached.
            EasingPath.EasingLinear(Path, time, speed, 0, f => speed = f);
        }

        public void SetDirection(Vector2 dir)
        {
            offsetDir = dir;
        }
    }
}
