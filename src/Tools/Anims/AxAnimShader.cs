/*
 * Animates several float properties of a material from curves over a fixed time. Play drives a
 * linear 0-to-1 value through a path and writes each property's curve value at that point. Stop
 * and reset drop the path and write each curve's value at 0. The material comes from an Image when
 * _isUI is set, and from a Renderer otherwise; it is fetched at Start or on first access.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;
using UnityEngine.UI;

namespace org.ElvoMex.Tools.Anims {
    public class AxAnimShader : AxAnim {
        [SerializeField] private float _time;
        /// <summary>
        /// Each entry pairs a shader property name with a curve sampled at progress 0 to 1, so
        /// curve keys should span that range.
        /// </summary>
        [SerializeField] private AnimShaderData[] _animShaderData;
        [SerializeField] private bool _isUI;

        private Material _material;
        public Material Material {
            // Lazy lookup: while no material is found, each access retries SetMaterial and logs
            // the error again.
            get {
                if (_material == null)
                    SetMaterial();
                return _material;
            }
            set => _material = value;
        }

        protected override void Start() {
            base.Start();
            SetMaterial();
        }

        public override void Play() {
            Path = CPath.Create();
            // The progress f is linear over _time seconds. Any easing comes from the shape of each
            // curve, not from an easing function.
            EasingPath.EasingLinear(Path, _time, 0, 1, f => {
                foreach (var animShaderData in _animShaderData) {
                    Material.SetFloat(animShaderData.MaterialProperty, animShaderData.Curve.Evaluate(f));
                }
            });
        }

        public override void Stop() {
            ResetThis();
        }

        public override void ResetThis() {
            // Dropping the path before writing start values keeps the curve values at 0 as the
            // final state.
            Path = null;
            foreach (var animShaderData in _animShaderData) {
                Material.SetFloat(animShaderData.MaterialProperty, animShaderData.Curve.Evaluate(0));
            }
        }

        private void SetMaterial() {
            // With _isUI the Image's material is used; otherwise the Renderer's material, which
            // Unity returns as a per-renderer instance.
            Material = _isUI ? GetComponent<Image>()?.material : GetComponent<Renderer>()?.material;

            if (_material == null) {
                Log.Error("Material not found in object " + gameObject.name);
            }
        }
    }

    [Serializable]
    public class AnimShaderData {
        [SerializeField] private string _materialProperty;
        [SerializeField] private AnimationCurve _curve;

        public string MaterialProperty => _materialProperty;
        public AnimationCurve Curve => _curve;
    }
}
