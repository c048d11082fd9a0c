// Part of the stand-in for the Unity engine: AnimationCurve (Hermite between keys, with the keys'
// tangents, held at the ends) and Gradient (linear or fixed between keys).
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public struct Keyframe
    {
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; tangentMode = 0;
        }
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public int tangentMode { get; set; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public Keyframe[] keys
        {
            get => m_Keys.ToArray();
            set { m_Keys = new List<Keyframe>(value ?? new Keyframe[0]); m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }
        }
        public int length => m_Keys.Count;
        public Keyframe this[int index] => m_Keys[index];
        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;

        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0) return 0f;
            // Times before the first key or after the last always hold that end key's value,
            // whatever preWrapMode and postWrapMode are set to; Unity loops or ping-pongs the
            // curve when those modes are Loop or PingPong.
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            Keyframe last = m_Keys[m_Keys.Count - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (m_Keys[i].time < time) i++;
            Keyframe k0 = m_Keys[i - 1], k1 = m_Keys[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f || float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
            float t = (time - k0.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * k0.outTangent * dt
                 + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * k1.inTangent * dt;
        }

        // A new key gets the slope between its neighbours as its tangents; -1 if a key has that time.
        public int AddKey(float time, float value)
        {
            var key = new Keyframe(time, value);
            int i = AddKey(key);
            if (i < 0) return i;
            Keyframe before = m_Keys[Math.Max(i - 1, 0)], after = m_Keys[Math.Min(i + 1, m_Keys.Count - 1)];
            float slope = after.time > before.time ? (after.value - before.value) / (after.time - before.time) : 0f;
            key.inTangent = key.outTangent = slope;
            m_Keys[i] = key;
            return i;
        }
        public int AddKey(Keyframe key)
        {
            if (m_Keys.Exists(k => k.time == key.time)) return -1;
            int i = 0;
            while (i < m_Keys.Count && m_Keys[i].time < key.time) i++;
            m_Keys.Insert(i, key);
            return i;
        }
        public int MoveKey(int index, Keyframe key) { m_Keys.RemoveAt(index); int i = AddKey(key); return i; }
        public void RemoveKey(int index) => m_Keys.RemoveAt(index);
        /// <summary>
        /// This stub leaves the key's tangents as they are, unlike Unity, which recomputes the
        /// tangents of the key at that index.
        /// </summary>
        public void SmoothTangents(int index, float weight) { }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) =>
            new AnimationCurve(new Keyframe(timeStart, value), new Keyframe(timeEnd, value));
    }

    public struct GradientColorKey { public GradientColorKey(Color col, float time) { color = col; this.time = time; } public Color color; public float time; }
    public struct GradientAlphaKey { public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; } public float alpha; public float time; }
    public enum GradientMode { Blend = 0, Fixed = 1 }

    [Serializable]
    public class Gradient
    {
        GradientColorKey[] m_ColorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        GradientAlphaKey[] m_AlphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public GradientColorKey[] colorKeys { get => (GradientColorKey[])m_ColorKeys.Clone(); set { m_ColorKeys = Sorted(value, k => k.time); } }
        public GradientAlphaKey[] alphaKeys { get => (GradientAlphaKey[])m_AlphaKeys.Clone(); set { m_AlphaKeys = Sorted(value, k => k.time); } }
        public GradientMode mode { get; set; }
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }

        static T[] Sorted<T>(T[] keys, Func<T, float> time)
        {
            var copy = (T[])(keys ?? new T[0]).Clone();
            Array.Sort(copy, (a, b) => time(a).CompareTo(time(b)));
            return copy;
        }

        public Color Evaluate(float time)
        {
            Color c = Blend(m_ColorKeys, time, k => k.time, k => k.color, (a, b, t) => Color.Lerp(a, b, t), Color.white);
            c.a = Blend(m_AlphaKeys, time, k => k.time, k => k.alpha, (a, b, t) => a + (b - a) * t, 1f);
            return c;
        }
        V Blend<K, V>(K[] keys, float time, Func<K, float> timeOf, Func<K, V> valueOf, Func<V, V, float, V> lerp, V none)
        {
            if (keys.Length == 0) return none;
            if (time <= timeOf(keys[0])) return valueOf(keys[0]);
            for (int i = 1; i < keys.Length; i++)
                if (time <= timeOf(keys[i]))
                {
                    if (mode == GradientMode.Fixed) return valueOf(keys[i]);
                    float span = timeOf(keys[i]) - timeOf(keys[i - 1]);
                    return lerp(valueOf(keys[i - 1]), valueOf(keys[i]), span > 0f ? (time - timeOf(keys[i - 1])) / span : 1f);
                }
            return valueOf(keys[keys.Length - 1]);
        }
    }
}
