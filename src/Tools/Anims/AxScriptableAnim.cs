/*
 * Plays a scripted transform animation described by an AnimConfig. Play builds a one-shot or
 * looping path with an optional delay, eases progress from 0 to 1 over TimeAnim with the
 * configured easing, and feeds each value to SetValues. SetValues stores the progress and applies
 * the scale, rotation and move curves. Stop can stop looping, drop the path, run the animation
 * backwards from the stored progress, reset, or disable the object, in that order.
 * _currentPathRate is shared state between SetValues, the double-play guard and the reverse step.
 */
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims {
    public class AxScriptableAnim : AxAnim, IAxAnimSetValues {
        #region serielized

        [field: SerializeField] public bool Loop { get; set; }
        [SerializeField] protected AnimConfig cfg;
        [SerializeField] protected bool resetOnStop = false;
        [SerializeField] protected bool continueToEndOnStop = true;
        [SerializeField] protected float delayPlay = 0;
        [SerializeField] protected bool _resetOnAwake;
        [SerializeField] protected bool _reverseOnStop;
        [SerializeField] protected bool _blockDoublePlay;
        
        [SerializeField] protected bool _disableAfterPlay = false;
        [SerializeField] protected bool _disableOnStop = false;

        #endregion

        private Transform _tr;

        protected Transform TransformThis => _tr ??= transform;
        public AnimConfig CFG => cfg;
        public bool IsPlaying => Path != null && Path.IsPlaying;
        
        /// <summary>
        /// The last progress passed to SetValues (0 to 1). A non-looping run that reached 1 counts
        /// as finished for _blockDoublePlay.
        /// </summary>
        private float _currentPathRate = 0;

        protected override void Awake() {
            if (_resetOnAwake)
                ResetThis();
        }

        public override void Play() {
            // && binds tighter than ||, so the call is ignored when a path is playing, or when a
            // non-looping run already reached progress 1 within 0.001.
            if (_blockDoublePlay && (Path != null && Path.IsPlaying || !Loop && StaticUtils.FEquals(_currentPathRate, 1, 0.001f)))
                return;

            Path = Loop ? CPath.CreateLoop() : CPath.Create();
            
            if (delayPlay > 0) 
                Path.Wait(delayPlay);
            
            // If TimeAnim is 0, no easing is added, and the path holds only the delay and the
            // optional disable action.
            if (!StaticUtils.FEquals(cfg.TimeAnim, 0, float.Epsilon))
                EasingTools.GetEasingFunc(cfg.EasingType).Invoke(Path, cfg.TimeAnim, 0, 1, SetValues);

            if (!Loop && _disableAfterPlay)
                Path.Action(() => gameObject.SetActive(false));
        }

        public override void Stop() {
            if (Loop) {
                // A looping path is kept, with its Loop flag cleared, instead of being dropped.
                if (Path != null)
                    Path.Loop = false;
            } else if (!continueToEndOnStop) {
                Path = null;
            }

            if (_reverseOnStop) {
                // The reverse path replaces any path that is still running. It eases from the
                // stored progress back to 0 over a proportional time. For example, with TimeAnim 2
                // and progress 0.25, it runs 0.5 seconds from 0.25 to 0.
                Path = CPath.Create();
                EasingTools.GetEasingFunc(cfg.EasingType).Invoke(Path, cfg.TimeAnim * _currentPathRate, _currentPathRate, 0, SetValues);
            }
            
            if (resetOnStop)
                ResetThis();

            if (_disableOnStop) 
                (Path ?? CPath.Create()).Action(() => gameObject.SetActive(false));
        }

        public override void ResetThis() {
            Path = null;
            SetValues(0f);
        }

        protected void SetValues(float f) {
            _currentPathRate = f;
            
            if (cfg.ScaleAnim) {
                SetScale(f);
            }

            // Rotation and move are only set here in curve mode; speed mode is handled per frame
            // by AxScriptableAnimIdle.
            if (cfg.RotateAnim && cfg.RotateWithCurves) {
                TransformThis.localEulerAngles = new Vector3(cfg.RotateX.Evaluate(f), cfg.RotateY.Evaluate(f), cfg.RotateZ.Evaluate(f));
            }

            if (cfg.MoveAnim && cfg.MoveWithCurves) {
                TransformThis.localPosition = new Vector3(cfg.MoveX.Evaluate(f), cfg.MoveY.Evaluate(f), cfg.MoveZ.Evaluate(f));
            }
        }

        void IAxAnimSetValues.SetValues(float f) => SetValues(f);

        protected virtual void SetScale(float f) {
            if (cfg.Scale3d) {
                TransformThis.localScale = new Vector3(cfg.ScaleX.Evaluate(f), cfg.ScaleY.Evaluate(f), cfg.ScaleZ.Evaluate(f));
            }
            else {
                TransformThis.localScale = Vector3.one * cfg.Scale.Evaluate(f);
            }
        }
    }
}
