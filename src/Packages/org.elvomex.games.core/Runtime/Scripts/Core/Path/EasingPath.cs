/*
 * Each public Easing method passes CPath.Easing the step's time, start and end values and action,
 * together with one of the curves defined below. Adding an easing therefore takes a curve function
 * plus a wrapper for it. Every curve maps progress t to eased progress and gives 0 at t = 0 and 1
 * at t = 1 (up to float rounding); only the shape in between differs. BackEaseOut overshoots past
 * 1 before settling, and BounceEaseOut is reached only through BounceEaseIn.
 */
using System;

namespace org.ElvoMex.Core.Path
{
    // Easing steps for a CPath, and Robert Penner's easing curves over the step's
    // progress t in [0, 1].
    public static class EasingPath
    {
        public static CPath EasingLinear(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, Linear);

        public static CPath EasingQuadEaseIn(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, QuadEaseIn);

        public static CPath EasingQuadEaseOut(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, QuadEaseOut);

        public static CPath EasingQuadEaseInOut(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, QuadEaseInOut);

        public static CPath EasingCubicEaseIn(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, CubicEaseIn);

        public static CPath EasingCubicEaseOut(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, CubicEaseOut);

        public static CPath EasingCubicEaseInOut(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, CubicEaseInOut);

        public static CPath EasingCircEaseIn(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, CircEaseIn);

        public static CPath EasingCircEaseOut(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, CircEaseOut);

        public static CPath EasingCircEaseInOut(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, CircEaseInOut);

        public static CPath EasingSineEaseIn(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, SineEaseIn);

        public static CPath EasingSineEaseOut(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, SineEaseOut);

        public static CPath EasingSineEaseInOutFixed(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, SineEaseInOutFixed);

        public static CPath EasingBounceEaseIn(CPath path, float time, float start, float end, CPathEasingAction action)
            => path.Easing(time, start, end, action, BounceEaseIn);

        internal static float Linear(float t) => t;

        internal static float QuadEaseIn(float t) => t * t;

        /// <summary>
        /// Equals 1 - (1 - t)², so it is fast at first and slows to the end; e.g. t = 0.5 gives
        /// -0.5 * -1.5 = 0.75.
        /// </summary>
        internal static float QuadEaseOut(float t) => -t * (t - 2);

        internal static float QuadEaseInOut(float t)
        {
            // Doubling t makes each half work on [0, 2]: an ease-in scaled to 0..0.5, then an
            // ease-out from 0.5 to 1. E.g. t = 0.75 → 1.5 → 0.5 → -0.5 * (0.5 * -1.5 - 1) = 0.875;
            // t = 0.5 joins both halves at 0.5.
            t *= 2;
            if (t < 1)
                return 0.5f * t * t;
            t -= 1;
            return -0.5f * (t * (t - 2) - 1);
        }

        internal static float CubicEaseIn(float t) => t * t * t;

        internal static float CubicEaseOut(float t)
        {
            // Shifts t to [-1, 0] so the cube climbs from -1 to 0; e.g. t = 0.5 → -0.5 gives
            // -0.125 + 1 = 0.875.
            t -= 1;
            return t * t * t + 1;
        }

        internal static float CubicEaseInOut(float t)
        {
            t *= 2;
            if (t < 1)
                return 0.5f * t * t * t;
            // Moves the doubled t from [1, 2] to [-1, 0]; e.g. t = 0.75 → 1.5 → -0.5 gives 0.5 *
            // (-0.125 + 2) = 0.9375.
            t -= 2;
            return 0.5f * (t * t * t + 2);
        }

        /// <summary>
        /// One minus a quarter circle. For t outside [0, 1], 1 - t * t is negative and MathF.Sqrt
        /// returns NaN.
        /// </summary>
        internal static float CircEaseIn(float t) => -(MathF.Sqrt(1 - t * t) - 1);

        internal static float CircEaseOut(float t)
        {
            t -= 1;
            return MathF.Sqrt(1 - t * t);
        }

        internal static float CircEaseInOut(float t)
        {
            t *= 2;
            if (t < 1)
                return -0.5f * (MathF.Sqrt(1 - t * t) - 1);
            // E.g. t = 0.75 → 1.5 → -0.5 gives 0.5 * (√0.75 + 1) ≈ 0.933.
            t -= 2;
            return 0.5f * (MathF.Sqrt(1 - t * t) + 1);
        }

        /// <summary>
        /// Starts flat; e.g. t = 0.5 gives 1 - cos(π/4) ≈ 0.293.
        /// </summary>
        internal static float SineEaseIn(float t) => -MathF.Cos(t * (MathF.PI / 2)) + 1;

        internal static float SineEaseOut(float t) => MathF.Sin(t * (MathF.PI / 2));

        // Penner's sine in-out: slow at both ends.
        internal static float SineEaseInOutFixed(float t) => -0.5f * (MathF.Cos(MathF.PI * t) - 1);

        /// <summary>
        /// Runs BounceEaseOut backwards and flips it, so the bounces come at the start; t = 0 gives
        /// 1 - BounceEaseOut(1) = 0.
        /// </summary>
        internal static float BounceEaseIn(float t) => 1 - BounceEaseOut(1 - t);

        internal static float BackEaseOut(float t)
        {
            // The constant s lifts the curve above 1 near the end: t = 0.8 → -0.2 gives 0.04 *
            // (2.70158 * -0.2 + 1.70158) + 1 ≈ 1.046, and it falls back to 1 at t = 1.
            const float s = 1.70158f;
            t -= 1;
            return t * t * ((s + 1) * t + s) + 1;
        }

        /// <summary>
        /// Four parabolas with factor 7.5625 (2.75²). The first rises from 0 to 1 on [0, 1/2.75].
        /// Each later one touches 1 at both ends of its range and dips at the middle to 0.75,
        /// 0.9375 and then 0.984375, so each bounce is smaller.
        /// </summary>
        private static float BounceEaseOut(float t)
        {
            if (t < 1 / 2.75f)
                return 7.5625f * t * t;
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
