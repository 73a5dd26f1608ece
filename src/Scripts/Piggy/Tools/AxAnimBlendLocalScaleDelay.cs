/*
 * Scales the object between two vectors using the blend value.
 */
using UnityEngine;
using org.ElvoMex.Tools.Anims;

namespace SolreTec.Piggy.Blends
{
    public class AxAnimBlendLocalScaleDelay : AxAnimBlendDelay
    {
        [Space]
        [SerializeField] bool _lerpClamped = true;
        [SerializeField] Vector3 _scaleStart;
        [SerializeField] Vector3 _scaleEnd;

        protected override void SetValues(float f)
        {
            // Lerp clamps f to 0..1, while the manual formula allows overshoot. For example, f 1.2
            // from scale 1 to 2 gives 2.2.
            if (_lerpClamped)
                transform.localScale = Vector3.Lerp(_scaleStart, _scaleEnd, f);
            else
                transform.localScale = new Vector3(
                    f * _scaleEnd.x + (1 - f) * _scaleStart.x,
                    f * _scaleEnd.y + (1 - f) * _scaleStart.y,
                    f * _scaleEnd.z + (1 - f) * _scaleStart.z
                );
        }
    }
}
