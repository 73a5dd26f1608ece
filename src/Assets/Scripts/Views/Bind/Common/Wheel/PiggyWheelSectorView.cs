/*
 * Drives a wheel sector's highlight and shadow overlays by setting image alpha from easing tweens
 * on the inherited Path. Showing the shadow clears the highlight, and highlighting clears both, so
 * those calls never leave the two overlays visible together. Every entry point stops the running
 * path before it queues new tweens.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.Wheel
{
    public class PiggyWheelSectorView : MonoBehaviourPath
    {
        [SerializeField] 
        private Image _highlightImage;

        [SerializeField] 
        private Image _shadowImage;

        private const float HIGHLIGHT_TIME_ONE = 0.17f;
        private const int HIGHLIGHT_TIMES = 3;

        private const float SHOW_SHADOW_TIME = 0.15f;
        /// <summary>
        /// The shadow peaks at 0.4 alpha, and HideShadow always starts its fade from this value
        /// rather than from the current alpha.
        /// </summary>
        private const float SHADOW_ALPHA = 0.4f;

        public void ResetGraphics()
        {
            Path.StopPath();
            UpdateHighlight(0);
            UpdateShadow(0);
        }

        public void ShowShadow()
        {
            UpdateHighlight(0);
            Path.StopPath();
            EasingPath.EasingLinear(Path, SHOW_SHADOW_TIME, 0, SHADOW_ALPHA, UpdateShadow);
        }

        public void HideShadow()
        {
            Path.StopPath();
            EasingPath.EasingLinear(Path, SHOW_SHADOW_TIME, SHADOW_ALPHA, 0, UpdateShadow);
        }

        public void HighlightSector()
        {
            UpdateHighlight(0);
            UpdateShadow(0);
            Path.StopPath();
            // Three pulses, each rising to 0.75 alpha over 0.17 s and falling back over 0.17 s.
            for (var i = 0; i < HIGHLIGHT_TIMES; i++)
            {
                EasingPath.EasingSineEaseIn(EasingPath.EasingSineEaseOut(
                    Path, HIGHLIGHT_TIME_ONE, 0, 0.75f, UpdateHighlight), HIGHLIGHT_TIME_ONE, 0.75f, 0, UpdateHighlight);    
            }
        }

        private void UpdateHighlight(float progress)
        {
            _highlightImage.color = _highlightImage.color.SetA(progress);
        }

        private void UpdateShadow(float progress)
        {
            _shadowImage.color = _shadowImage.color.SetA(progress);
        }
    }
}
