// Stand-in for Coffee's UIEffect (visual only): it keeps the values set on it.
using UnityEngine;
using UnityEngine.EventSystems;

namespace Coffee.UIEffects
{
    public class UIEffect : UIBehaviour
    {
        [field: SerializeField]
        public float colorIntensity { get; set; }

        [field: SerializeField]
        public float transitionRate { get; set; }
    }
}
