/*
 * Switches the canvas scaler's reference resolution between landscape and portrait sizes,
 * 1920x1080 and 1080x1920 by default, as the orientation changes; _canvasScaler must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Orientation {
    public class CanvasScalerOrientation : AGameOrientationObject {
        [SerializeField] private CanvasScaler _canvasScaler;
        [SerializeField] private Vector2 _horizontalOrientation = new Vector2(1920, 1080);
        [SerializeField] private Vector2 _verticalOrientation = new Vector2(1080, 1920);

        protected override void OnSetHorizontal() {
            base.OnSetHorizontal();
            _canvasScaler.referenceResolution = _horizontalOrientation;
        }

        protected override void OnSetVertical() {
            base.OnSetVertical();
            _canvasScaler.referenceResolution = _verticalOrientation;
        }
    }
}
