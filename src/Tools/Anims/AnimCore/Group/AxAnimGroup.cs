/*
 * Forwards play, stop and reset to every animation in its list, in list order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore.Group {
    public class AxAnimGroup : AxAnim {
        [SerializeField] private bool _addAnimsInChildren;
        [SerializeField] private List<AxAnim> _anims;
        
        protected List<AxAnim> Anims => _anims;

        protected override void Start() {
            base.Start();
            // With the flag on, AxAnim components on this object and its active children are
            // appended at start, then this group is taken out so it never calls itself.
            if (_addAnimsInChildren) {
                _anims.AddRange(GetComponentsInChildren<AxAnim>());
                _anims.Remove(this);
            }
        }

        public override void Play() {
            foreach (var anim in _anims) {
                anim.Play();
            }
        }

        public override void Stop() {
            foreach (var anim in _anims) {
                anim.Stop();
            }
        }

        public override void ResetThis() {
            foreach (var anim in _anims) {
                anim.ResetThis();
            }
        }
    }
}
