/*
 * Sets local rotation from the screen aspect ratio, re-checked through AddLoop with
 * _timeCheckRotate as its interval.
 */
using UnityEngine;
using org.ElvoMex.Core;

namespace SolreTec.Common.Tools
{
    public class RotateFromScreenRatio : MonoBehaviourPathEx
    {
        [SerializeField] private float _timeCheckRotate = 1f;
        [SerializeField] private Vector2 _screenRatioRange;
        [SerializeField] private Vector2 _rotateXRange;
        [SerializeField] private Vector2 _rotateYRange;
        [SerializeField] private Vector2 _rotateZRange;
        private Transform _transform;
        void Start()
        {
            _transform = transform;
            AddLoop(CheckAndSetRotation, _timeCheckRotate);
        }

        private void CheckAndSetRotation()
        {
            // InverseLerp clamps to 0..1, so ratios outside the range use the end rotations. With
            // a range of 1 to 2, a 1920x1080 screen gives about 0.78, and an X range of 0 to 10
            // then gives about 7.8 degrees.
            var lerpValue = Mathf.InverseLerp(_screenRatioRange.x, _screenRatioRange.y, (float)Screen.width / Screen.height);
            var rotation = new Vector3(
                Mathf.Lerp(_rotateXRange.x, _rotateXRange.y, lerpValue),
                Mathf.Lerp(_rotateYRange.x, _rotateYRange.y, lerpValue),
                Mathf.Lerp(_rotateZRange.x, _rotateZRange.y, lerpValue)
            );

            _transform.localRotation = Quaternion.Euler(rotation);
        }
    }
}
