/*
 * Shows one set of objects and hides the other according to orientation; either array may be null,
 * but their entries must not be.
 */
using UnityEngine;

namespace SolreTec.Orientation {
    public class GameObjectsOrientation : AGameOrientationObject {
        [SerializeField] private GameObject[] _horizontalObjects;
        [SerializeField] private GameObject[] _verticalObjects;

        protected override void OnSetHorizontal() {
            base.OnSetHorizontal();
            // Hiding runs before showing, so an object listed in both arrays ends up active.
            if (_verticalObjects != null)
                foreach (var obj in _verticalObjects) obj.SetActive(false);
            if (_horizontalObjects != null)
                foreach (var obj in _horizontalObjects) obj.SetActive(true);
        }

        protected override void OnSetVertical() {
            base.OnSetVertical();
            if (_horizontalObjects != null)
                foreach (var obj in _horizontalObjects) obj.SetActive(false);
            if (_verticalObjects != null)
                foreach (var obj in _verticalObjects) obj.SetActive(true);
        }
    }
}
