/*
 * Base for animations that start themselves when enabled and can reset when disabled, depending on
 * two serialized flags; subclasses supply Play, Stop and ResetThis.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public abstract class AxAnim : AxBaseAnim, IAxAnim {
        [SerializeField] private string _name;
        [SerializeField] protected bool playOnEnable = true;
        [SerializeField] protected bool resetOnDisable = false;

        public abstract void Play();
        public abstract void Stop();
        public abstract void ResetThis();

        protected virtual void OnEnable() {
            if (playOnEnable)
                Play();
        }

        protected virtual void OnDisable() {
            // With resetOnDisable off, a disabled object keeps whatever values the animation last
            // applied.
            if (resetOnDisable) {
                ResetThis();
            }
        }
    }
}
