// Shared by the iTween and HOTween stand-ins: the Catmull-Rom curve through a list of points,
// with one extra control point at each end (extrapolated, or wrapped round when the path closes).
using UnityEngine;

namespace StandIn.Tweening
{
    internal static class PathMath
    {
        public static Vector3[] ControlPoints(Vector3[] path)
        {
            Vector3[] pts = new Vector3[path.Length + 2];
            System.Array.Copy(path, 0, pts, 1, path.Length);
            int n = pts.Length;
            pts[0] = pts[1] + (pts[1] - pts[2]);
            pts[n - 1] = pts[n - 2] + (pts[n - 2] - pts[n - 3]);
            if (pts[1] == pts[n - 2])
            {
                pts[0] = pts[n - 3];
                pts[n - 1] = pts[2];
            }
            return pts;
        }

        // t from 0 to 1 over the whole path; each section between two points takes an equal share.
        public static Vector3 Interp(Vector3[] pts, float t)
        {
            int sections = pts.Length - 3;
            int i = System.Math.Min((int)System.MathF.Floor(t * sections), sections - 1);
            float u = t * sections - i;
            Vector3 a = pts[i], b = pts[i + 1], c = pts[i + 2], d = pts[i + 3];
            return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u)
                + (2f * a - 5f * b + 4f * c - d) * (u * u)
                + (-a + c) * u
                + 2f * b);
        }

        // The curve sampled at 20 evenly spaced t for each point of the path (its ends included).
        public static Vector3[] Samples(Vector3[] pts)
        {
            int steps = (pts.Length - 2) * 20;
            Vector3[] samples = new Vector3[steps + 1];
            for (int i = 0; i <= steps; i++)
            {
                samples[i] = Interp(pts, (float)i / steps);
            }
            return samples;
        }

        // The length of the curve run up to each of its samples.
        public static float[] RunningLengths(Vector3[] pts)
        {
            Vector3[] samples = Samples(pts);
            float[] run = new float[samples.Length];
            for (int i = 1; i < samples.Length; i++)
            {
                run[i] = run[i - 1] + Vector3.Distance(samples[i - 1], samples[i]);
            }
            return run;
        }
    }
}
