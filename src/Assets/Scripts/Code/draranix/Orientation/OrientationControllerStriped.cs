/*
 * Works out orientation from the screen's aspect ratio and publishes it as the model's
 * "IsVerticalOrientation" flag, which AGameOrientationObject subclasses react to.
 */
using log4net;
using static org.ElvoMex.Core.Settings;
using UnityEngine;

namespace SolreTec.Orientation {
    public class OrientationControllerStriped : MonoBehaviour {
        private ILog _log = LogManager.GetLogger("GAME");

        [SerializeField] private float _horizontalThreshold = 0.8f;

        private float _lastAspectRatio;
        private bool _isVertical;

        /// <summary>
        /// Forced so the flag is written at start even when it is false.
        /// </summary>
        private void Start() => CheckOrientation(true);

        private void Update() {
            // Polled every frame; the event fires once per ratio change, because CheckOrientation
            // stores the new ratio.
            if (!Mathf.Approximately(GetCurrentAspectRatio(), _lastAspectRatio)) {
                Model.EventManager.Invoke("OnScreenRatioChanged");
                CheckOrientation();
            }
        }

        private void CheckOrientation(bool force = false) {
            var aspectRatio = GetCurrentAspectRatio();
            // Vertical means width divided by height is below the threshold: 1080x1920 gives 0.56,
            // which is vertical, while 1920x1080 gives 1.78 and 1000x1200 gives 0.83, both
            // horizontal.
            var shouldBeVertical = aspectRatio < _horizontalThreshold;

            if (force || shouldBeVertical != _isVertical) {
                _isVertical = shouldBeVertical;
                _log.Debug(_isVertical ? "--VERTICAL--" : "--HORIZONTAL--");
                Model.Set("IsVerticalOrientation", _isVertical);
                _log.Debug($"Orientation changed. Aspect ratio: {aspectRatio:F2}, Is horizontal: {_isVertical}");
            }

            _lastAspectRatio = aspectRatio;
        }

        private float GetCurrentAspectRatio() => (float) Screen.width / Screen.height;
        public void ForceOrientationCheck() => CheckOrientation();
        public bool IsVerticalOrientation => _isVertical;
    }
}
