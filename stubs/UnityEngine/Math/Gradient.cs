// Stand-in for Unity's UnityEngine (math): Gradient, its keys and GradientMode.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum GradientMode
    {
        Blend = 0,
        Fixed = 1
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    // A new gradient is opaque white from 0 to 1, as in Unity.
    [Serializable]
    public class Gradient
    {
        private GradientColorKey[] _colorKeys;
        private GradientAlphaKey[] _alphaKeys;

        public Gradient()
        {
            _colorKeys = new[] { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
            _alphaKeys = new[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
            mode = GradientMode.Blend;
        }

        public GradientMode mode { get; set; }

        // Copies, as in Unity.
        public GradientColorKey[] colorKeys
        {
            get { return (GradientColorKey[])_colorKeys.Clone(); }
            set { _colorKeys = Sorted(value, k => k.time); }
        }

        public GradientAlphaKey[] alphaKeys
        {
            get { return (GradientAlphaKey[])_alphaKeys.Clone(); }
            set { _alphaKeys = Sorted(value, k => k.time); }
        }

        /// <summary>
        /// Unity's Gradient is limited to eight colour keys and eight alpha keys, while this stub
        /// keeps as many keys as it is given, whether they come through SetKeys or through the
        /// colorKeys and alphaKeys setters.
        /// </summary>
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            _colorKeys = Sorted(colorKeys, k => k.time);
            _alphaKeys = Sorted(alphaKeys, k => k.time);
        }

        public Color Evaluate(float time)
        {
            int colorCount = _colorKeys.Length;
            float[] colorTimes = new float[colorCount];
            for (int i = 0; i < colorCount; i++)
            {
                colorTimes[i] = _colorKeys[i].time;
            }
            int alphaCount = _alphaKeys.Length;
            float[] alphaTimes = new float[alphaCount];
            for (int i = 0; i < alphaCount; i++)
            {
                alphaTimes[i] = _alphaKeys[i].time;
            }

            Color result = Color.white;
            if (colorCount > 0)
            {
                int lo;
                int hi;
                float t = Locate(colorTimes, time, out lo, out hi);
                result = Color.LerpUnclamped(_colorKeys[lo].color, _colorKeys[hi].color, t);
            }
            if (alphaCount > 0)
            {
                int lo;
                int hi;
                float t = Locate(alphaTimes, time, out lo, out hi);
                result.a = Mathf.LerpUnclamped(_alphaKeys[lo].alpha, _alphaKeys[hi].alpha, t);
            }
            else
            {
                result.a = 1f;
            }
            return result;
        }

        // The pair of keys around time and the blend factor between them: clamped outside the keys;
        // in Fixed mode the key at or after time wins outright.
        private float Locate(float[] times, float time, out int lo, out int hi)
        {
            int count = times.Length;
            if (time <= times[0])
            {
                lo = 0;
                hi = 0;
                return 0f;
            }
            if (time >= times[count - 1])
            {
                lo = count - 1;
                hi = count - 1;
                return 0f;
            }
            int i = 1;
            while (times[i] < time)
            {
                i++;
            }
            lo = i - 1;
            hi = i;
            if (mode == GradientMode.Fixed)
            {
                lo = i;
                return 0f;
            }
            float span = times[hi] - times[lo];
            return span > 0f ? (time - times[lo]) / span : 0f;
        }

        // A copy in time order; keys at the same time keep their order.
        private static T[] Sorted<T>(T[] keys, Func<T, float> time)
        {
            return keys == null ? new T[0] : keys.OrderBy(time).ToArray();
        }
    }
}
