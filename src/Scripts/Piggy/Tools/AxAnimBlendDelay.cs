/*
 * Base for blend animations with an optional delay and start offset. Play sets the initial values,
 * builds a looping or one-shot path, waits the delay, then drives the blend curve through the
 * chosen easing over durationCurve into the subclass's SetValues. A random or fixed shift offsets
 * the curve phase and wraps around durationCurve.
 */
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims;
using UnityEngine;

namespace SolreTec.Piggy.Blends
{
    public abstract class AxAnimBlendDelay : AxAnimBlend
    {
        [SerializeField] bool _startFromRandomPoint = false;
        [Space, SerializeField] bool _startFromShiftedPoint = false;
        [SerializeField] float _startPointShift = 0;

        private void ValidateStartPointShift()
        {
            // Keeps the shift within 0 to durationCurve.
            _startPointShift = Mathf.Clamp(_startPointShift, 0, durationCurve);
        }
        
        protected virtual void SetInitValues()
        {
            if (_startFromRandomPoint || _startFromShiftedPoint)
            {
                // When a start offset is used, the initial values are set with the raw shift
                // rather than an evaluated curve value.
                SetValues(_startPointShift);
                return;
            }

            SetValues(0);
        }

        public override void Play()
        {
            if (_startFromRandomPoint)
            {
                // The random offset is picked anew on each Play and overwrites the serialized
                // shift.
                _startPointShift = UnityEngine.Random.Range(0, durationCurve);
            }
            
            SetInitValues();

            Path = loop ? CPath.CreateLoop() : CPath.Create();

            if (_delay > 0) Path.Wait(_delay);

            if (_startFromRandomPoint || _startFromShiftedPoint)
            {
                EasingTools.GetEasingFunc(easingType).Invoke(Path, time, 0, durationCurve,
                    delegate( float f )
                    {
                        // The modulo wraps the phase. For example, with durationCurve 1, shift 0.3
                        // and f 0.8, remappedF is 0.1.
                        var remappedF = (f + _startPointShift) % durationCurve;
                        SetValuesWithLog(blend.Evaluate(remappedF), remappedF);
                    }
                );
            }
            else
            {
                EasingTools.GetEasingFunc(easingType).Invoke(Path, time, 0, durationCurve,
                    delegate( float f )
                    {
                        SetValuesWithLog(blend.Evaluate(f), f);
                    }
                );
            }
        }
    }
}
