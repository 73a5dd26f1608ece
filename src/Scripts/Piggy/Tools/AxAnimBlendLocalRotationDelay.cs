/*
 * Rotates the object by lerping Euler angles between two vectors, so going from 0 to 270 degrees
 * turns the long way.
 */
using UnityEngine;
using org.ElvoMex.Tools.Anims;

namespace SolreTec.Piggy.Blends
{
    public class AxAnimBlendLocalRotationDelay : AxAnimBlendDelay
    {
        [SerializeField] Vector3 _pointStart;
        [SerializeField] Vector3 _pointEnd;

        protected override void SetValues(float f)
        {
            transform.localRotation = Quaternion.Euler(Vector3.Lerp(_pointStart, _pointEnd, f));
        }
    }
}
