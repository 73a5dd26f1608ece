/*
 * Moves the object along a line using the blend value, in one of three modes. The first lerps
 * local position between two vectors, the second lerps a RectTransform's anchored position between
 * the same vectors, and the third lerps between the local positions of two reference transforms.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Anims;
using UnityEngine;

namespace SolreTec.Piggy.Blends
{
    public class AxAnimBlendLocalPosDelay : AxAnimBlendDelay
    {
        enum LocalPosModeEnum
        {
            [InspectorName("Vector 3 Local Pos")]    VECTOR3 = 0,
            [InspectorName("Vector 3 Anchored Pos")] VECTOR3_ANCHORED,
            [InspectorName("Transform")]             TRANSFORM,
        }

        [SerializeField]                    LocalPosModeEnum _blendMode;
        [SerializeField]                    Vector3          _pointStart;
        [SerializeField]                    Vector3          _pointEnd;
        /// <summary>
        /// The reference transform's local position is used as is, so it must share the animated
        /// object's parent space.
        /// </summary>
        [SerializeField, Tooltip("На том же уровне вложенности, что и анимированный объект")]
                                            Transform        _pointStartTransform;
        [SerializeField, Tooltip("На том же уровне вложенности, что и анимированный объект")]
                                            Transform        _pointEndTransform;

        private RectTransform _rectTransform;
        /// <summary>
        /// Lazily caches the cast. The result is null for a plain Transform, and the cast is
        /// retried on each access while it stays null.
        /// </summary>
        private RectTransform RectTransform
        {
            get
            {
                if (!_rectTransform) _rectTransform = transform as RectTransform;
                return _rectTransform;
            }
        }
        
        protected override void SetValues( float f )
        {
            switch (_blendMode)
            {
                case LocalPosModeEnum.VECTOR3:
                    // Vector3.Lerp clamps f to 0..1, so curve overshoot does not extend past the
                    // end points.
                    transform.localPosition = Vector3.Lerp(_pointStart, _pointEnd, f);
                    break;
                case LocalPosModeEnum.VECTOR3_ANCHORED:
                    // Without a RectTransform, an error is logged and the position stays
                    // unchanged.
                    if (!RectTransform)
                    {
                        Log.Error("No RectTransform for " + ToString());
                        return;
                    }

                    // Assigning to anchoredPosition drops the z component of the lerped vector.
                    RectTransform.anchoredPosition = Vector3.Lerp(_pointStart, _pointEnd, f);
                    break;
                case LocalPosModeEnum.TRANSFORM:
                    // Reference positions are read on every call, so moving the references during
                    // playback changes the path.
                    transform.localPosition = Vector3.Lerp(_pointStartTransform.localPosition, _pointEndTransform.localPosition, f);
                    break;
            }
        }
    }
}
