/*
 * Adds constant-speed rotation and movement on top of the scripted animation, applied every frame
 * while a flag set by Play is on.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Anims {
    public class AxScriptableAnimIdle : AxScriptableAnim {
        private bool _playing = false;

        protected override void Update() {
            base.Update();
            
            // Stop and reset clear the flag, so per-frame motion halts immediately, even while a
            // reverse path from the base Stop is still running.
            if (!_playing) return;
            
            if (cfg.RotateAnim && !cfg.RotateWithCurves) {
                // Speed-mode rotation is only applied when curve rotation is off, so the two never
                // write the same frame.
                TransformThis.Rotate(cfg.RotateSpeeder * Time.deltaTime);
            }

            if (cfg.MoveAnim && !cfg.MoveWithCurves) {
                TransformThis.localPosition += cfg.MoveSpeeder * Time.deltaTime;
            }
        }

        public override void Play() {
            base.Play();
            _playing = true;
        }

        public override void Stop() {
            base.Stop();
            _playing = false;
        }

        public override void ResetThis() {
            base.ResetThis();
            _playing = false;
        }
    }
}
