/*
 * Static helpers for wrapping an index into an array length and evaluating quadratic and cubic
 * Bezier curves.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Runtime.Scripts.Utils
{
    public class MathUtils
    {
        // Length closed setting
        public static int LengthArrayClamp(int value, int length)
        {
            // Wraps negative values too: value -1 with length 5 gives (-1 + 5) % 5 = 4, and value
            // 7 gives 2; length must not be 0.
            return (value % length + length) % length;
        }

        // Bezier math
        public static Vector3 Bezier2(Vector3 start, Vector3 control, Vector3 end, float t)
        {
            return (1 - t) * (1 - t) * start + 2 * t * (1 - t) * control + t * t * end;
        }

        public static Vector3 Bezier3(Vector3 start, Vector3 control1, Vector3 control2, Vector3 end, float t)
        {
            return (1 - t) * (1 - t) * (1 - t) * start + 3 * t * (1 - t) * (1 - t) * control1 +
                   3 * t * t * (1 - t) * control2 + t * t * t * end;
        }
    }
}
