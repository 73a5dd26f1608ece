/*
 * Moves this object's world position along the line between two reference transforms by factor f;
 * Init caches the Transform that SetValues writes, so Init must run first.
 */
using UnityEngine;

namespace org.ElvoMex.Tools
{
    public class AxAnimBlendPos : AxAnimBlend
    {
        [SerializeField]
        protected Transform pointStart, pointEnd;
        Transform _transform;

        protected override void SetValues(float f)
        {
            _transform.position = Vector3.Lerp(pointStart.position, pointEnd.position, f);
        }

        protected override void Init()
        {
            _transform = GetComponent<Transform>();
        }

    }
}
