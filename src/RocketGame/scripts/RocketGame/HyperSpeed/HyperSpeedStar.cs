/*
 * Stretches a pair of star images and cross-fades them as StarProgress goes from 0 to 1. Setting
 * the property applies the change at once.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.HyperSpeed
{
    public class HyperSpeedStar : MonoBehaviourTool
    {
        [SerializeField] private Image _starStill;
        [SerializeField] private Image _starSpeed;
        
        private const float START_WIDTH = 18f;
        private const float END_WIDTH = 484f;
        
        private const float START_SHOW_SPEED = 0.1f;
        private const float END_SHOW_SPEED = 0.8f;
        
        private const float START_HIDE_SPEED = 0.3f;
        private const float END_HIDE_SPEED = 1f;
        
        [Range(0f, 1f)]
        private float _starProgress;

        public float StarProgress
        {
            get => _starProgress;
            set
            {
                _starProgress = value;
                UpdateProgress();
            }
        }

        private void UpdateProgress()
        {
            // Both images get the same width, from 18 at progress 0 to 484 at progress 1; progress
            // 0.5 gives 251.
            var progressWidth = START_WIDTH + (END_WIDTH - START_WIDTH) * _starProgress;
            _starStill.rectTransform.sizeDelta = _starStill.rectTransform.sizeDelta.SetX(progressWidth);
            _starSpeed.rectTransform.sizeDelta = _starSpeed.rectTransform.sizeDelta.SetX(progressWidth);
            // The speed image fades in over progress 0.1 to 0.8, and the still image fades out
            // over 0.3 to 1, so both are partly visible in between. At 0.5 the speed image has
            // alpha about 0.57 and the still image about 0.71.
            var showProgress = Mathf.InverseLerp(START_SHOW_SPEED, END_SHOW_SPEED, _starProgress);
            var hideProgress = Mathf.InverseLerp(START_HIDE_SPEED, END_HIDE_SPEED, _starProgress);
            _starStill.color = _starStill.color.SetA(1f - hideProgress);
            _starSpeed.color = _starSpeed.color.SetA(showProgress);
        }
    }
}
