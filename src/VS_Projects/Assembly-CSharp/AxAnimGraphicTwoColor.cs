/*
 * Tints the required Graphic between two serialized colours by factor f; Init caches the Graphic
 * that SetValues writes, so Init must run first.
 */
using org.ElvoMex.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace org.ElvoMex.Tools
{
    [RequireComponent(typeof(Graphic))]
    public class AxAnimGraphicTwoColor : AxAnimBlend
    {
        [SerializeField]
        Color colorStart;
        [SerializeField]
        Color colorEnd;
        [SerializeField]
        bool onlyAlpha;

        Graphic _graphic;
        protected override void SetValues(float f)
        {
            // With onlyAlpha set, the Graphic's current colour goes through SetA with a blend of
            // only the two alphas, so colorStart and colorEnd RGB are ignored; otherwise the whole
            // colour is lerped.
            _graphic.color = onlyAlpha
                ? _graphic.color.SetA(Mathf.Lerp(colorStart.a, colorEnd.a, f))
                : Color.Lerp(colorStart, colorEnd, f);
        }

        protected override void Init()
        {
            _graphic = GetComponent<Graphic>();
        }
    }
}
