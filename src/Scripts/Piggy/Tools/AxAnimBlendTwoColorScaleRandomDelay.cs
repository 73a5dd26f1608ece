/*
 * Fades the Graphic's alpha and scales the object together from one blend value, after an optional
 * random delay. Looping appends a call to Play at the end of the path, so each cycle restarts from
 * the initial values with a new delay.
 */
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Blends
{
    /// <summary>
    /// twoColorBlend with alpha only + AxAnimBlendDelay
    /// </summary>
    [RequireComponent(typeof( Graphic ))]
    public class AxAnimBlendTwoColorScaleRandomDelay : AxAnimBlend
    {
        [Space]
        [SerializeField] bool _lerpClamped = true;
        [SerializeField] float _delayMin;
        [SerializeField] float _delayMax;

        [Space]
        [SerializeField]
        protected float _alphaStart;
        [SerializeField]
        protected float _alphaEnd;

        [Space]
        
        [SerializeField] Vector3 _scaleStart;
        [SerializeField] Vector3 _scaleEnd;

        private Graphic _graphic;

        protected virtual void SetInitValues()
        {
            SetValues(0);
        }

        protected override void Awake()
        {
            _graphic = GetComponent< Graphic >();
            base.Awake();
        }

        public override void Play()
        {
            SetInitValues();

            // The running path is stopped first, so two paths never drive the same values.
            Path?.StopPath();
            Path = CPath.Create();
            
            // The delay applies only when both bounds are positive. For example, min 0.2 and max 0
            // gives no wait.
            if (_delayMin > 0 && _delayMax > 0)
            {
                Path.Wait(UnityEngine.Random.Range(_delayMin, _delayMax));
            }

            EasingTools.GetEasingFunc( easingType ).Invoke( Path, time, 0, durationCurve,
                delegate( float f )
                {
                    SetValuesWithLog( blend.Evaluate( f ), f);
                }
            );

            // Play rebuilds the path itself, so the non-looping path type is enough here.
            if ( loop ) Path.Action( Play );
        }

        protected override void SetValues( float f )
        {
            // The alpha is clamped because the start and end values themselves may lie outside
            // 0..1.
            _graphic.color = _graphic.color.SetA(Mathf.Clamp01(Mathf.Lerp(_alphaStart, _alphaEnd, f)));
            
            // Clamped Lerp limits f to 0..1, while the manual formula lets eased curves overshoot
            // the scale.
            if ( _lerpClamped )
                transform.localScale = Vector3.Lerp( _scaleStart, _scaleEnd, f );
            else
                transform.localScale = new Vector3(
                    f * _scaleEnd.x + (1 - f) * _scaleStart.x,
                    f * _scaleEnd.y + (1 - f) * _scaleStart.y,
                    f * _scaleEnd.z + (1 - f) * _scaleStart.z
                );
        }
    }
}
