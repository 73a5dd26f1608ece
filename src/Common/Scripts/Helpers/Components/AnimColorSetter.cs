/*
 * Fades a UI Graphic from its current color to a target color over a set time, driving the fade
 * through the inherited Path easing.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using RocketGame.Tools;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.Tools
{
    public class AnimColorSetter : MonoBehaviourTool
    {
        public Graphic colorizer;

        public void SetColor(float time, Color color)
        {
            // Captured once, so every easing step lerps from the starting color rather than from a
            // color already changed by earlier steps.
            var colorCurrent = colorizer.color;
            
            // Stopping the running path first keeps an earlier fade from competing with this one.
            Path.StopPath();
            EasingPath.EasingLinear(Path, time, 0, 1, f =>
            {
                colorizer.color = Color.Lerp(colorCurrent, color, f);
            });
        }
    }
}
