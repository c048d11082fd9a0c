// Stand-in for UnityEngine.Random: one global xorshift128 generator, seeded from the clock at start
// like the engine, and repeatable after InitState(seed).
using System;
namespace UnityEngine
{
    /// <summary>
    /// Any thread can call these members, and all of them share s0 to s3 without a check. Unity's
    /// Random throws a UnityException when it is called off the main thread.
    /// </summary>
    public static class Random
    {
        static uint s0, s1, s2, s3;

        static Random() { InitState(Environment.TickCount); }

        public static void InitState(int seed)
        {
            s0 = (uint)seed;
            s1 = s0 * 1812433253u + 1u;
            s2 = s1 * 1812433253u + 1u;
            s3 = s2 * 1812433253u + 1u;
        }

        static uint NextUInt()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1; s1 = s2; s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }

        // 0..1, both ends included.
        public static float value => (NextUInt() & 0x7FFFFFu) / 8388607f;

        public static float Range(float min, float max) => min + (max - min) * value;
        // min included, max excluded; with max below min the range is (max, min].
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            if (min < max) return (int)(min + (long)(NextUInt() % (uint)((long)max - min)));
            return (int)(min - (long)(NextUInt() % (uint)((long)min - max)));
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = 2f * value - 1f;
                float angle = 2f * Mathf.PI * value;
                float r = (float)Math.Sqrt(Math.Max(0f, 1f - z * z));
                return new Vector3(r * (float)Math.Cos(angle), r * (float)Math.Sin(angle), z);
            }
        }
        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = 2f * Mathf.PI * value;
                float r = (float)Math.Sqrt(value);
                return new Vector2(r * (float)Math.Cos(angle), r * (float)Math.Sin(angle));
            }
        }
        // Uniform over all rotations.
        public static Quaternion rotation
        {
            get
            {
                double u1 = value, u2 = 2.0 * Math.PI * value, u3 = 2.0 * Math.PI * value;
                double a = Math.Sqrt(1.0 - u1), b = Math.Sqrt(u1);
                return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
            }
        }
    }
}
