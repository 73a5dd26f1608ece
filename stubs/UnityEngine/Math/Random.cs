// Stand-in for Unity's UnityEngine (math): Random.
using System;

namespace UnityEngine
{
    // Unity's generator: xorshift128, seeded as Unity seeds it; InitState makes runs repeatable.
    public static class Random
    {
        private static readonly object _lock = new object();
        private static uint _x;
        private static uint _y;
        private static uint _z;
        private static uint _w;

        static Random()
        {
            Seed((uint)Environment.TickCount ^ (uint)Guid.NewGuid().GetHashCode());
        }

        public static void InitState(int seed)
        {
            lock (_lock)
            {
                Seed((uint)seed);
            }
        }

        // A float in [0, 1], both ends included.
        public static float value
        {
            get
            {
                lock (_lock)
                {
                    return NextFloat();
                }
            }
        }

        // A float in [minInclusive, maxInclusive].
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t;
            lock (_lock)
            {
                t = NextFloat();
            }
            // Unity's blend: exact at both ends.
            return minInclusive * t + (1f - t) * maxInclusive;
        }

        // An int in [minInclusive, maxExclusive); if max < min, in (max, min]; min when they are equal.
        public static int Range(int minInclusive, int maxExclusive)
        {
            uint r;
            lock (_lock)
            {
                r = Next();
            }
            unchecked
            {
                if (minInclusive < maxExclusive)
                {
                    uint dif = (uint)(maxExclusive - minInclusive);
                    return (int)((uint)minInclusive + r % dif);
                }
                if (minInclusive > maxExclusive)
                {
                    uint dif = (uint)(minInclusive - maxExclusive);
                    return (int)((uint)minInclusive - r % dif);
                }
                return minInclusive;
            }
        }

        private static void Seed(uint seed)
        {
            unchecked
            {
                _x = seed;
                _y = _x * 1812433253u + 1u;
                _z = _y * 1812433253u + 1u;
                _w = _z * 1812433253u + 1u;
            }
        }

        private static uint Next()
        {
            uint t = _x ^ (_x << 11);
            _x = _y;
            _y = _z;
            _z = _w;
            _w = (_w ^ (_w >> 19)) ^ (t ^ (t >> 8));
            return _w;
        }

        private static float NextFloat()
        {
            return (Next() & 0x007FFFFFu) * (1f / 8388607f);
        }
    }
}
