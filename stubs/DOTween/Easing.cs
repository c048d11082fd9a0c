// Shared by the DOTween, HOTween and iTween stand-ins: the named ease curves, each written once
// with the standard formulas, found by name from each library's own ease enum.
using System;

namespace StandIn.Tweening
{
    internal enum Curve
    {
        Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InBack, OutBack, InOutBack,
        InElastic, OutElastic, InOutElastic,
        InBounce, OutBounce, InOutBounce,
        Spring, Punch
    }

    internal static class Easing
    {
        // "EaseInOutSine" (HOTween), "InOutSine" (DOTween), "easeInOutSine" or "linear" (iTween)
        public static Curve Named(string name)
        {
            if (name.StartsWith("ease", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(4);
            // Enum.Parse throws for a name with no curve here, so DOTween's Flash, InFlash,
            // OutFlash and InOutFlash eases fail in this stub, while DOTween plays them.
            return (Curve)Enum.Parse(typeof(Curve), name, true);
        }

        public static float Evaluate(Curve curve, float t)
        {
            const float PI = MathF.PI;
            const float back = 1.70158f;
            switch (curve)
            {
                case Curve.Linear: return t;
                case Curve.InSine: return 1f - MathF.Cos(t * PI / 2f);
                case Curve.OutSine: return MathF.Sin(t * PI / 2f);
                case Curve.InOutSine: return -(MathF.Cos(PI * t) - 1f) / 2f;
                case Curve.InQuad: return In(t, 2);
                case Curve.OutQuad: return Out(t, 2);
                case Curve.InOutQuad: return InOut(t, 2);
                case Curve.InCubic: return In(t, 3);
                case Curve.OutCubic: return Out(t, 3);
                case Curve.InOutCubic: return InOut(t, 3);
                case Curve.InQuart: return In(t, 4);
                case Curve.OutQuart: return Out(t, 4);
                case Curve.InOutQuart: return InOut(t, 4);
                case Curve.InQuint: return In(t, 5);
                case Curve.OutQuint: return Out(t, 5);
                case Curve.InOutQuint: return InOut(t, 5);
                case Curve.InExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * t - 10f);
                case Curve.OutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
                case Curve.InOutExpo:
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, -20f * t + 10f)) / 2f;
                case Curve.InCirc: return 1f - MathF.Sqrt(1f - t * t);
                case Curve.OutCirc: return MathF.Sqrt(1f - (t - 1f) * (t - 1f));
                case Curve.InOutCirc:
                    return t < 0.5f ? (1f - MathF.Sqrt(1f - 4f * t * t)) / 2f
                        : (MathF.Sqrt(1f - (-2f * t + 2f) * (-2f * t + 2f)) + 1f) / 2f;
                case Curve.InBack: return (back + 1f) * t * t * t - back * t * t;
                case Curve.OutBack: return 1f + (back + 1f) * MathF.Pow(t - 1f, 3f) + back * (t - 1f) * (t - 1f);
                case Curve.InOutBack:
                {
                    float s = back * 1.525f;
                    return t < 0.5f ? (2f * t) * (2f * t) * ((s + 1f) * 2f * t - s) / 2f
                        : ((2f * t - 2f) * (2f * t - 2f) * ((s + 1f) * (2f * t - 2f) + s) + 2f) / 2f;
                }
                case Curve.InElastic:
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    return -MathF.Pow(2f, 10f * t - 10f) * MathF.Sin((10f * t - 10.75f) * (2f * PI / 3f));
                case Curve.OutElastic:
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    return MathF.Pow(2f, -10f * t) * MathF.Sin((10f * t - 0.75f) * (2f * PI / 3f)) + 1f;
                case Curve.InOutElastic:
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    return t < 0.5f
                        ? -(MathF.Pow(2f, 20f * t - 10f) * MathF.Sin((20f * t - 11.125f) * (2f * PI / 4.5f))) / 2f
                        : MathF.Pow(2f, -20f * t + 10f) * MathF.Sin((20f * t - 11.125f) * (2f * PI / 4.5f)) / 2f + 1f;
                case Curve.InBounce: return 1f - OutBounce(1f - t);
                case Curve.OutBounce: return OutBounce(t);
                case Curve.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                case Curve.Spring:
                    return (MathF.Sin(t * PI * (0.2f + 2.5f * t * t * t)) * MathF.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
                case Curve.Punch:
                    // a blow that dies away: leaves and ends at the start value
                    if (t <= 0f || t >= 1f) return 0f;
                    return MathF.Pow(2f, -10f * t) * MathF.Sin(t * 2f * PI / 0.3f);
            }
            return t;
        }

        static float In(float t, int power) => MathF.Pow(t, power);
        static float Out(float t, int power) => 1f - MathF.Pow(1f - t, power);
        static float InOut(float t, int power) =>
            t < 0.5f ? MathF.Pow(2f, power - 1) * MathF.Pow(t, power) : 1f - MathF.Pow(-2f * t + 2f, power) / 2f;

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d)
                return n * t * t;
            if (t < 2f / d)
                return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5f / d)
                return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }
    }
}
