/*
 * Sets a CanvasGroup's alpha to Mathf.Lerp(_start, _end, f), which clamps f to 0..1, so f = 0.5
 * with 0→1 gives 0.5.
 */
using UnityEngine;

namespace org.ElvoMex.Tools
{
    public class AxAnimBlendCanvasGroup : AxAnimBlend
    {
        [SerializeField]
        CanvasGroup _canvasGroup;
        [SerializeField]
        protected float _start, _end;

        protected override void SetValues(float f)
        {
            _canvasGroup.alpha = Mathf.Lerp(_start, _end, f);
            return;
        }
    }
}
