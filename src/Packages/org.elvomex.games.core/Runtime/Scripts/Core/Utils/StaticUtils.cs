/*
 * Small extension helpers: a float compare with tolerance, copies of Unity vectors and colours
 * with one component replaced, and ForEach over any sequence.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace org.ElvoMex.Core.Utils
{
    public static class StaticUtils
    {
        /// <summary>
        /// True only when the difference is strictly below epsilon: at the default 0.001, 1.0 and
        /// 1.0005 are equal but 1.0 and 1.002 are not.
        /// </summary>
        public static bool FEquals(this float a, float b, float epsilon = 0.001f) => Mathf.Abs(a - b) < epsilon;

        public static Vector2 SetX(this Vector2 vector, float x) => new Vector2(x, vector.y);

        public static Vector2 SetY(this Vector2 vector, float y) => new Vector2(vector.x, y);

        public static Vector3 SetX(this Vector3 vector, float x) => new Vector3(x, vector.y, vector.z);

        public static Vector3 SetY(this Vector3 vector, float y) => new Vector3(vector.x, y, vector.z);

        public static Vector3 SetZ(this Vector3 vector, float z) => new Vector3(vector.x, vector.y, z);

        public static Color SetA(this Color color, float a) => new Color(color.r, color.g, color.b, a);

        /// <summary>
        /// Runs the action on each item in order, enumerating the source immediately.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }
    }
}
