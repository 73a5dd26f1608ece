// Stand-in for Unity's UnityEngine (math): AnimationCurve, Keyframe and WeightedMode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum WeightedMode
    {
        None = 0,
        In = 1,
        Out = 2,
        Both = In | Out
    }

    [Serializable]
    public struct Keyframe
    {
        private float _time;
        private float _value;
        private float _inTangent;
        private float _outTangent;
        private int _weightedMode;
        private float _inWeight;
        private float _outWeight;

        public Keyframe(float time, float value)
            : this(time, value, 0f, 0f)
        {
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            _time = time;
            _value = value;
            _inTangent = inTangent;
            _outTangent = outTangent;
            _weightedMode = (int)WeightedMode.None;
            _inWeight = 0f;
            _outWeight = 0f;
        }

        // As in Unity, giving the weights makes the key weighted on both sides.
        public Keyframe(float time, float value, float inTangent, float outTangent, float inWeight, float outWeight)
        {
            _time = time;
            _value = value;
            _inTangent = inTangent;
            _outTangent = outTangent;
            _weightedMode = (int)WeightedMode.Both;
            _inWeight = inWeight;
            _outWeight = outWeight;
        }

        public float time { get { return _time; } set { _time = value; } }
        public float value { get { return _value; } set { _value = value; } }
        public float inTangent { get { return _inTangent; } set { _inTangent = value; } }
        public float outTangent { get { return _outTangent; } set { _outTangent = value; } }
        public float inWeight { get { return _inWeight; } set { _inWeight = value; } }
        public float outWeight { get { return _outWeight; } set { _outWeight = value; } }
        public WeightedMode weightedMode { get { return (WeightedMode)_weightedMode; } set { _weightedMode = (int)value; } }
    }

    // Clamped outside the keys (Unity's default wrap modes); empty curve evaluates to 0.
    [Serializable]
    public class AnimationCurve
    {
        private const float DefaultWeight = 1f / 3f;

        // Not readonly: the stand-in's Instantiate copies writable fields of [Serializable] classes.
        private List<Keyframe> _keys = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] keys)
        {
            SetKeys(keys);
        }

        public AnimationCurve()
        {
        }

        // A copy, as in Unity: change it and assign it back.
        public Keyframe[] keys
        {
            get { return _keys.ToArray(); }
            set { SetKeys(value); }
        }

        public int length { get { return _keys.Count; } }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd)
            {
                return new AnimationCurve(new Keyframe(timeStart, valueStart));
            }
            float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }

        // The index of the new key, or -1 when a key already sits at that time.
        public int AddKey(Keyframe key)
        {
            int index = 0;
            while (index < _keys.Count && _keys[index].time < key.time)
            {
                index++;
            }
            if (index < _keys.Count && _keys[index].time == key.time)
            {
                return -1;
            }
            _keys.Insert(index, key);
            return index;
        }

        public void RemoveKey(int index)
        {
            if (index < 0 || index >= _keys.Count)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            _keys.RemoveAt(index);
        }

        public float Evaluate(float time)
        {
            int count = _keys.Count;
            if (count == 0)
            {
                return 0f;
            }
            if (time <= _keys[0].time || count == 1)
            {
                return _keys[0].value;
            }
            if (time >= _keys[count - 1].time)
            {
                return _keys[count - 1].value;
            }
            int i = 1;
            while (_keys[i].time < time)
            {
                i++;
            }
            return Interpolate(_keys[i - 1], _keys[i], time);
        }

        private void SetKeys(Keyframe[] keys)
        {
            _keys.Clear();
            if (keys == null)
            {
                return;
            }
            _keys.AddRange(keys);
            // Stable sort by time.
            for (int i = 1; i < _keys.Count; i++)
            {
                Keyframe key = _keys[i];
                int j = i - 1;
                while (j >= 0 && _keys[j].time > key.time)
                {
                    _keys[j + 1] = _keys[j];
                    j--;
                }
                _keys[j + 1] = key;
            }
        }

        private static float Interpolate(Keyframe lhs, Keyframe rhs, float time)
        {
            float dx = rhs.time - lhs.time;
            if (dx <= 0f)
            {
                return lhs.value;
            }
            // An infinite tangent makes a step: the left key's value holds until the right key.
            if (float.IsInfinity(lhs.outTangent) || float.IsInfinity(rhs.inTangent))
            {
                return lhs.value;
            }
            float t = (time - lhs.time) / dx;
            float m1 = lhs.outTangent * dx;
            float m2 = rhs.inTangent * dx;
            bool outWeighted = (lhs.weightedMode & WeightedMode.Out) != 0;
            bool inWeighted = (rhs.weightedMode & WeightedMode.In) != 0;
            if (!outWeighted && !inWeighted)
            {
                // Cubic Hermite.
                float t2 = t * t;
                float t3 = t2 * t;
                float a = 2f * t3 - 3f * t2 + 1f;
                float b = t3 - 2f * t2 + t;
                float c = t3 - t2;
                float d = -2f * t3 + 3f * t2;
                return a * lhs.value + b * m1 + c * m2 + d * rhs.value;
            }
            // Weighted: a cubic Bezier in both time and value, solved for the parameter at this time.
            float w1 = outWeighted ? Mathf.Clamp01(lhs.outWeight) : DefaultWeight;
            float w2 = inWeighted ? Mathf.Clamp01(rhs.inWeight) : DefaultWeight;
            float u = SolveBezierParameter(t, w1, 1f - w2);
            float v = 1f - u;
            float p1 = lhs.value + m1 * w1;
            float p2 = rhs.value - m2 * w2;
            return v * v * v * lhs.value + 3f * v * v * u * p1 + 3f * v * u * u * p2 + u * u * u * rhs.value;
        }

        // The u in [0, 1] where the Bezier (0, c1, c2, 1) reaches t; monotonic for c1, c2 in [0, 1].
        private static float SolveBezierParameter(float t, float c1, float c2)
        {
            double lo = 0.0;
            double hi = 1.0;
            double u = t;
            for (int i = 0; i < 60; i++)
            {
                double v = 1.0 - u;
                double x = 3.0 * v * v * u * c1 + 3.0 * v * u * u * c2 + u * u * u;
                if (Math.Abs(x - t) < 1e-7)
                {
                    break;
                }
                if (x < t)
                {
                    lo = u;
                }
                else
                {
                    hi = u;
                }
                u = (lo + hi) * 0.5;
            }
            return (float)u;
        }
    }
}
