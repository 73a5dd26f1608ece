/*
 * Maps a single blend value onto a UIEffect, writing transition rate and color intensity from
 * their own curves.
 */
using Coffee.UIEffects;
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.ForPlugins {
    public class AxAnimUIEffectBlend : AxAnimBlend {
        [SerializeField] private UIEffect _effect;
        [SerializeField] private bool _transitionRate;
        [SerializeField] private AnimationCurve _transitionRateRange;
        [SerializeField] private bool _colorIntensity;
        [SerializeField] private AnimationCurve _colorIntensityRange;

        /// <summary>
        /// Each property is written only when its flag is set, so a disabled one keeps whatever
        /// value it already has.
        /// </summary>
        protected override void SetValues(float f) {
            if (_transitionRate) {
                _effect.transitionRate = _transitionRateRange.Evaluate(f);
            }
            if (_colorIntensity) {
                _effect.colorIntensity = _colorIntensityRange.Evaluate(f);
            }
        }
    }
}
