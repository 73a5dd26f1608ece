/*
 * Shows or hides through Animator bool parameters: playing sets the named bool true on every
 * listed animator after the base path's delay, and stopping clears it at once.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public class AxAnimAnimatorSid : AxAnimPath {
        [SerializeField] private Animator[] _animators;
        [SerializeField] private string _boolAnimatorVar = "Show";

        protected override void PlayAnim() {
            foreach (var animator in _animators) {
                animator.SetBool(_boolAnimatorVar, true);
            }
        }

        public override void Stop() {
            foreach (var animator in _animators) {
                animator.SetBool(_boolAnimatorVar, false);
            }
        }
    }
    
    
}
