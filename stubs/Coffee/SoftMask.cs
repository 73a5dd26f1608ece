// Stand-in for Coffee's SoftMask and its MinMax01 range (visual only): the mask keeps its
// softness range.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Coffee.UISoftMaskInternal
{
    [Serializable]
    public struct MinMax01
    {
        private readonly float _min;
        private readonly float _max;

        public MinMax01(float min, float max)
        {
            _min = min;
            _max = max;
        }
    }
}

namespace Coffee.UISoftMask
{
    using Coffee.UISoftMaskInternal;

    public class SoftMask : UIBehaviour
    {
        [field: SerializeField]
        public MinMax01 softnessRange { get; set; } = new MinMax01(0f, 1f);
    }
}
