// Part of the stand-in for the Unity engine: Time. The clock is made of the frame steps the player
// is given (not the wall clock), so runs repeat; the fixed step runs on game (scaled) time.
using System;
namespace UnityEngine
{
    /// <summary>
    /// Keeps a clock that moves only by the steps BeginFrame is given. BeginFixedStep, called until
    /// it returns false, brings fixed time up to game time, and while a fixed step runs, time and
    /// deltaTime give the fixed values.
    /// </summary>
    public static class Time
    {
        internal static double s_Time, s_UnscaledTime, s_FixedTime;
        static float s_DeltaTime, s_UnscaledDeltaTime, s_SmoothDeltaTime, s_TimeScale = 1f, s_FixedDeltaTime = 0.02f;
        static int s_FrameCount;
        static bool s_InFixed;

        public static float time => (float)(s_InFixed ? s_FixedTime : s_Time);
        public static float deltaTime => s_InFixed ? s_FixedDeltaTime : s_DeltaTime;
        public static float unscaledTime => (float)s_UnscaledTime;
        public static float unscaledDeltaTime => s_UnscaledDeltaTime;
        public static float fixedTime => (float)s_FixedTime;
        public static float fixedUnscaledTime => (float)s_FixedTime;
        public static float fixedUnscaledDeltaTime => s_FixedDeltaTime;
        public static float fixedDeltaTime { get => s_FixedDeltaTime; set => s_FixedDeltaTime = Math.Max(value, 0.0001f); }
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static float smoothDeltaTime => s_SmoothDeltaTime;
        public static float timeScale { get => s_TimeScale; set => s_TimeScale = Math.Max(value, 0f); }
        public static int frameCount => s_FrameCount;
        /// <summary>
        /// In this stub this is the sum of the frame steps given, unlike Unity, which measures real
        /// elapsed time.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_UnscaledTime;
        public static float timeSinceLevelLoad => time;
        public static int captureFramerate { get; set; }
        public static bool inFixedTimeStep => s_InFixed;

        internal static void BeginFrame(float step)
        {
            step = Math.Max(step, 0f);
            s_FrameCount++;
            s_UnscaledDeltaTime = step;
            s_UnscaledTime += step;
            s_DeltaTime = Math.Min(step, maximumDeltaTime) * s_TimeScale;
            s_Time += s_DeltaTime;
            s_SmoothDeltaTime = s_FrameCount == 1 ? s_DeltaTime : s_SmoothDeltaTime + (s_DeltaTime - s_SmoothDeltaTime) * 0.2f;
        }

        // Advances the fixed clock by one step if it is behind the frame clock.
        internal static bool BeginFixedStep()
        {
            if (s_FixedTime + s_FixedDeltaTime > s_Time + 1e-7) return s_InFixed = false;
            s_FixedTime += s_FixedDeltaTime;
            return s_InFixed = true;
        }
        internal static void EndFixedSteps() => s_InFixed = false;

        internal static void Reset()
        {
            s_Time = s_UnscaledTime = s_FixedTime = 0;
            s_DeltaTime = s_UnscaledDeltaTime = s_SmoothDeltaTime = 0f;
            s_TimeScale = 1f;
            s_FixedDeltaTime = 0.02f;
            maximumDeltaTime = 1f / 3f;
            captureFramerate = 0;
            s_FrameCount = 0;
            s_InFixed = false;
        }
    }
}
