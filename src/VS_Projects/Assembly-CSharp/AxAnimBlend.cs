/*
 * Drives a component through an AnimationCurve: Play builds a path, either looping or waiting
 * _delay first, and hands it to the easing function picked by easingType, whose callback evaluates
 * the curve and passes the result to the abstract SetValues. Every value change goes through
 * SetValuesWithLog, which records the curve point and blended value and runs the one-time Init
 * first, so subclasses can rely on Init before SetValues. Stop resets to the curve start, eases
 * back from the last point to 0, or drops the path.
 */
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools.Anims;
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;

namespace org.ElvoMex.Tools
{
    public abstract class AxAnimBlend : AxAnim, IAxAnimSetValues
    {
        [SerializeField]
        protected AnimationCurve blend;
        [SerializeField]
        protected float time;
        [SerializeField]
        protected EEasingType easingType;
        [SerializeField]
        protected bool loop;
        [SerializeField]
        protected float durationCurve = 1;
        [SerializeField]
        protected float _delay;
        [SerializeField]
        bool _resetOnAwake;
        [SerializeField]
        protected bool resetOnStop;
        [SerializeField]
        protected bool _reverseOnStop;
        [SerializeField]
        protected float _timeOnStop;
        [SerializeField]
        protected bool _blockDoublePlay;
        [SerializeField]
        float _blendValue;

        /// <summary>
        /// Last curve point given to SetValuesWithLog; both the double-play check in Play and the
        /// reverse easing in Stop read it.
        /// </summary>
        float _curvePoint;
        bool _isInit;


        public float Time => time;
        public float Delay => _delay;

        protected abstract void SetValues(float f);

        void IAxAnimSetValues.SetValues(float f)
        {
            SetValues(f);
        }

        protected override void Awake()
        {
            CheckAndInit();
            base.Awake();

            if (_resetOnAwake)
            {
                ResetThis();
            }
        }

        public override void Play()
        {
            CheckAndInit();

            if (_blockDoublePlay)
            {
                var path = Path;
                // Skips the call if a path is still playing or a one-shot run has already ended:
                // with durationCurve 1 the last callback stores _curvePoint 1, so Play is ignored
                // until ResetThis sets it back to 0.
                if ((path != null && path.IsPlaying) || (!loop && _curvePoint.FEquals(durationCurve)))
                {
                    return;
                }
            }

            if (loop)
            {
                Path = CPath.CreateLoop();
            }
            else
            {
                // Snaps to the curve start right away, so the values sit at the start pose during
                // the _delay wait.
                SetValuesWithLog(blend.Evaluate(0), 0);
                Path = CPath.Create().Wait(_delay);
            }
            

            EasingTools.GetEasingFunc(easingType)(Path, time, 0, durationCurve, (f) =>
            {
                SetValuesWithLog(blend.Evaluate(f), f);
                return;
            });
        }

        public override void Stop()
        {
            if (Path != null)
            {
                // Looping is turned off before any branch below replaces or clears the path.
                Path.Loop = false;
            }
            
            if (resetOnStop)
            {
                ResetThis();
                return;
            }

            // Eases from the stored curve point back to 0 over _timeOnStop; resetOnStop is checked
            // first and wins when both are set.
            if (_reverseOnStop)
            {
                Path = CPath.Create();
                EasingTools.GetEasingFunc(easingType)(Path, _timeOnStop, _curvePoint, 0, (f) =>
                {
                    SetValuesWithLog(blend.Evaluate(f), f);
                    return;
                });
                return;
            }
            
            Path = null;
        }

        public override void ResetThis()
        {
            Path = null;
            SetValuesWithLog(blend.Evaluate(0), 0);
        }


        protected void SetValuesWithLog(float value, float curvePoint = 0)
        {
            _blendValue = value;
            _curvePoint = curvePoint;

            CheckAndInit();
            SetValues(value);
        }

        void CheckAndInit()
        {
            if (!_isInit)
            {
                _isInit = true;
                Init();
            }
        }
        protected virtual void Init()
        {
        }
    }
}
