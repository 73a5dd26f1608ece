/*
 * Sets the local rotation of the listed transforms to one of two Euler-angle presets depending on
 * orientation; both presets default to zero, which is no rotation.
 */
using UnityEngine;

namespace SolreTec.Orientation {
    public class ObjectsRotationOrientation : AGameOrientationObject {
        [SerializeField] private Transform[] _objectsToRotate;
        [SerializeField] private Vector3 _horizontalRotation;
        [SerializeField] private Vector3 _verticalRotation;

        protected override void OnSetHorizontal() {
            base.OnSetHorizontal();
            // The quaternion is built once and shared by all objects; as a local rotation it is
            // relative to each object's parent.
            Quaternion horRotation = Quaternion.Euler(_horizontalRotation);

            if (_objectsToRotate != null)
                foreach (var obj in _objectsToRotate)
                    obj.localRotation = horRotation;
        }

        protected override void OnSetVertical() {
            base.OnSetVertical();
            Quaternion verRotation = Quaternion.Euler(_verticalRotation);

            if (_objectsToRotate != null)
                foreach (var obj in _objectsToRotate)
                    obj.localRotation = verRotation;
        }
    }
}
