/*
 * Blinks a light image by animating its alpha on a Path that is dropped on reset and created fresh
 * for each blink.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.Wheel
{
    public class PiggyWheelLightView : MonoBehaviourPath
    {
        [SerializeField] 
        private Image _lightImage;

        private const float HIGHLIGHT_TIME_ONE = 0.17f;
        private const int HIGHLIGHT_TIMES = 3;

        public void ResetLight()
        {
            // Path may be null here, because ResetLight clears it and only ShowLightBlink creates
            // a new one.
            Path?.StopPath();
            Path = null;
            UpdateHighlight(0);
        }

        public void ShowLightBlink()
        {
            UpdateHighlight(0);
            Path?.StopPath();
            Path = new();
            // Queues three rise-and-fall pairs. Each rises for 0.17 s with sine ease-out and falls
            // for 0.17 s with sine ease-in, about 1.02 s in all if they run in sequence.
            for (var i = 0; i < HIGHLIGHT_TIMES; i++)
            {
                EasingPath.EasingSineEaseIn(EasingPath.EasingSineEaseOut(
                    Path, HIGHLIGHT_TIME_ONE, 0, 1, UpdateHighlight), HIGHLIGHT_TIME_ONE, 1, 0, UpdateHighlight);
            }
        }

        private void UpdateHighlight(float progress)
        {
            _lightImage.color = _lightImage.color.SetA(progress);
        }
    }
}
