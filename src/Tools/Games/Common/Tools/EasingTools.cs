/*
 * Maps EEasingType values to EasingPath functions that share the EasingFunction delegate shape.
 * Callers in this code pass 0 and 1 as start and end, then use the value passed to the action as a
 * blend factor for Lerp.
 */
using org.ElvoMex.Core.Path;

namespace org.ElvoMex.Tools.Anims
{
    public static class EasingTools
    {
        /// <summary>
        /// Takes the path, a duration, start and end values, and the action that receives each
        /// eased value, and returns a CPath.
        /// </summary>
        public delegate CPath EasingFunction(CPath path, float time, float start, float end,
            CPathEasingAction action);

        /// <summary>
        /// Each of the ten listed easing types returns the EasingPath function with the matching
        /// name.
        /// </summary>
        public static EasingFunction GetEasingFunc(this EEasingType easing)
        {
            switch (easing)
            {
                case EEasingType.Linear:
                    return EasingPath.EasingLinear;
                case EEasingType.QuadEaseIn:
                    return EasingPath.EasingQuadEaseIn;
                case EEasingType.QuadEaseOut:
                    return EasingPath.EasingQuadEaseOut;
                case EEasingType.QuadEaseInOut:
                    return EasingPath.EasingQuadEaseInOut;
                case EEasingType.CubicEaseIn:
                    return EasingPath.EasingCubicEaseIn;
                case EEasingType.CubicEaseOut:
                    return EasingPath.EasingCubicEaseOut;
                case EEasingType.CubicEaseInOut:
                    return EasingPath.EasingCubicEaseInOut;
                case EEasingType.CircEaseIn:
                    return EasingPath.EasingCircEaseIn;
                case EEasingType.CircEaseOut:
                    return EasingPath.EasingCircEaseOut;
                case EEasingType.CircEaseInOut:
                    return EasingPath.EasingCircEaseInOut;
            }

            // Any value not listed falls back to linear easing instead of failing.
            return EasingPath.EasingLinear;
        }
    }
}
