/*
 * Animates one float property of this object's renderer material. On awake it caches the material
 * and logs an error if none is found. AnimFloat then runs a path that waits, samples the
 * property's current value and eases it toward the target value through SetFloat.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.Allin1 {
    public class ShaderAnimCustom : MonoBehaviourTool {
        public const string MOTION_BLUR_DISTANCE = "_MotionBlurDist";

        public Material Material { get; set; }

        /// <summary>
        /// AwakeThis is registered through AddAwake, so Material is only filled once that awake
        /// step has run.
        /// </summary>
        public ShaderAnimCustom() {
            AddAwake(AwakeThis);
        }

        private void AwakeThis() {
            Material = GetComponent<Renderer>()?.material;
            if (Material == null) {
                Log.Error("Material not found in object " + gameObject.name);
            }
        }

        public void AnimFloat(string property, float time, float delay, float value, EasingTools.EasingFunction easing = null, bool mainThread = true) {
            // If no material was found on awake, the call does nothing and no path is created.
            if (Material == null) return;

            // With mainThread the new path is stored in the shared Path property; otherwise a
            // separate path from CreateNewPath(false) is used.
            var path = mainThread ? Path = CPath.Create() : CreateNewPath(false);
            var current = 0f;
            // The start value is read after the delay, not at call time, so changes made during
            // the delay become the starting point.
            path.Wait(delay).Action(() => current = Material.GetFloat(property));
            (easing ?? EasingPath.EasingLinear).Invoke(path, time, 0, 1, f => {
                // The easing drives f from 0 to 1 over time. For example, with current 0.2, target
                // 1 and f 0.5, the property is set to 0.6.
                SetFloat(property, Mathf.Lerp(current, value, f));
            });
        }

        public void SetFloat(string property, float value) {
            Material.SetFloat(property, value);
        }
    }
}
