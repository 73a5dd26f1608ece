/*
 * Maps a boolean to one of two configurable colors, by default opaque white or half-transparent
 * white, and applies it through the inherited SetColor with timeAnim.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.Tools
{
    public class AnimColorToggle : AnimColorSetter
    {
        public float timeAnim = 0.3f;
        public Color disableColor = new Color(1, 1, 1, 0.5f);
        public Color activeColor = new Color(1, 1, 1, 1);
        
        public void SetColorActive(bool active)
        {
            SetColor(timeAnim, active ? activeColor : disableColor);
        }
    }
}
