/*
 * Tints the required Graphic between two colors using the blend value, or changes only its alpha
 * when onlyAlpha is set.
 */
using UnityEngine;
using UnityEngine.UI;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools.Anims;

namespace SolreTec.Piggy.Blends
{
    [RequireComponent( typeof( Graphic ) )]
    public class AxAnimBlendTwoColorDelay : AxAnimBlendDelay
    {
        [SerializeField]
        private Color colorStart;

        [SerializeField]
        private Color colorEnd;

        [SerializeField]
        private bool onlyAlpha;

        private Graphic _graphic;

        protected override void Awake()
        {
            _graphic = GetComponent< Graphic >();
            base.Awake();
        }
        
        protected override void SetValues( float f )
        {
            // In alpha-only mode the current RGB is kept. Color.Lerp and Mathf.Lerp both clamp f
            // to 0..1.
            _graphic.color = onlyAlpha
                ? _graphic.color.SetA( Mathf.Lerp( colorStart.a, colorEnd.a, f ) )
                : Color.Lerp( colorStart, colorEnd, f );
        }
    }
}
