// Stand-in for Coffee's UIParticle (no particles headless): it keeps its scale (10, the
// library's default).
using UnityEngine;
using UnityEngine.UI;

namespace Coffee.UIExtensions
{
    public class UIParticle : MaskableGraphic
    {
        [field: SerializeField]
        public float scale { get; set; } = 10f;

        public void Play()
        {
        }

        public void Stop()
        {
        }

        public void Clear()
        {
        }
    }
}
