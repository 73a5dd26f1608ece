/*
 * Plays the scripted animation in phase with global time instead of through a path, so every
 * instance with the same TimeAnim shows the same pose.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims {
    public class AxScriptableLoopSyncAnim : AxScriptableAnim {
        private bool _isPlay = false;
        
        public override void Play() {
            _isPlay = true;
        }

        public override void Stop() {
            // Stop skips the base logic, so reverse and disable options have no effect here.
            if (resetOnStop)
                ResetThis();
            _isPlay = false;
        }

        public override void ResetThis() {
            base.ResetThis();
            _isPlay = false;
        }

        protected override void Update() {
            base.Update();
            if (_isPlay) {
                // The phase comes from Time.time modulo TimeAnim. For example, with TimeAnim 2 at
                // time 5.5, the remainder 1.5 gives progress 0.75.
                SetValues(Mathf.InverseLerp(0, cfg.TimeAnim, Time.time % cfg.TimeAnim));
            }
        }
    }
}
