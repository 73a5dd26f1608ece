using System;
using UnityEngine;

namespace RocketGame.UI
{
    public static class RocketCfg
    {
        private const float MinCounterTime = 1f;
        private const float MaxCounterTime = 3f;

        // How long a win counts up on a player panel: longer for bigger wins (value in cents).
        public static float GetTimeCounterFromValue(long value)
        {
            if (value <= 0)
            {
                return MinCounterTime;
            }

            return Mathf.Clamp(MinCounterTime + (float)Math.Log10(value / 100.0 + 1.0) * 0.5f, MinCounterTime, MaxCounterTime);
        }
    }
}
