/*
 * Moves the listed transforms under the horizontal or vertical parent as the orientation changes.
 * After each move it can zero the local position and reset the local scale.
 */
using org.ElvoMex.Core;
using UnityEngine;
using UnityEngine.Serialization;

namespace SolreTec.Orientation {
    public class ObjectsParentOrientation : AGameOrientationObject {
        [SerializeField] private Transform[] _objectsToTransfer;

        [SerializeField] private Transform _horizontalParent;
        [SerializeField] private Transform _verticalParent;

        [SerializeField] private bool _setZeroPosOnTransfer = true;
        [SerializeField] private bool _resetScaleOnTransfer = false;

        protected override void OnSetHorizontal() {
            base.OnSetHorizontal();
            if (_objectsToTransfer != null)
                foreach (var obj in _objectsToTransfer) {
                    // SetParent keeps the world position, so without the zeroing flag the object
                    // stays where it was in the world; a null parent moves it to the scene root.
                    obj.SetParent(_horizontalParent);
                    if (_setZeroPosOnTransfer) obj.localPosition = Vector3.zero;
                    // Scale is reset only when asked, because reparenting alone keeps the world
                    // scale.
                    if (_resetScaleOnTransfer) obj.localScale = Vector3.one;
                }
        }


        protected override void OnSetVertical() {
            base.OnSetVertical();
            if (_objectsToTransfer != null)
                foreach (var obj in _objectsToTransfer) {
                    obj.SetParent(_verticalParent);
                    if (_setZeroPosOnTransfer) obj.localPosition = Vector3.zero;
                    if (_resetScaleOnTransfer) obj.localScale = Vector3.one;
                }
        }
    }
}
