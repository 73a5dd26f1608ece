/*
 * Starts or stops every particle system in the serialized array together, as one path animation.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public class AxAnimParticles : AxAnimPath {
        [SerializeField] private ParticleSystem[] _effects;
        
        /// <summary>
        /// All effects start on the same call, with no offset between them.
        /// </summary>
        protected override void PlayAnim() {
            foreach (var effect in _effects) {
                effect.Play();
            }
        }
        
        public override void Stop() {
            foreach (var effect in _effects) {
                effect.Stop();
            }
        }
    }
}
