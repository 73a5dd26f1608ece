/*
 * Blends this object's local scale from _from to _to by factor f, with Vector3.Lerp clamping f to
 * 0..1; SetValues writes through the Transform that Init caches.
 */
using UnityEngine;

namespace org.ElvoMex.Tools
{
    public class AxAnimBlendScale : AxAnimBlend
    {
        [SerializeField]
        Vector3 _from;
        [SerializeField]
        Vector3 _to;
        Transform _transform;

        protected override void SetValues(float f)
        {
            _transform.localScale = Vector3.Lerp(_from, _to, f);
            return;
        }

        protected override void Init()
        {
            _transform = GetComponent<Transform>();
        }
    }
}
