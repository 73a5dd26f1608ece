/*
 * Picks the active or inactive color from a flag and passes it, with the configured time, to the
 * AnimColorSetter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.Tools
{
    public class ActiveColorSetter : MonoBehaviour
    {
        public AnimColorSetter anim;
        public Color active;
        public Color inactive;
        public float time;
        
        public void SetColor(bool isActive)
        {
            anim.SetColor(time, isActive ? active : inactive);
        }
    }
}
