// Stands in for HOTween's path plug-in (Holoville.HOTween.Plugins.PlugVector3Path): a Curved
// (Catmull-Rom) path run at constant speed with its own ease, which replaces the tween's ease for
// that property, optionally turning the transform to look a little way ahead along the path.
using StandIn.Tweening;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
    public class PlugVector3Path
    {
        readonly Vector3[] path;
        internal readonly Curve ease;
        internal bool orient;
        float lookAhead;
        Vector3[] controlPoints;
        float[] runningLengths;

        public PlugVector3Path(Vector3[] p_path, EaseType p_easeType, PathType p_type)
        {
            path = p_path;
            ease = Easing.Named(p_easeType.ToString());
        }

        public PlugVector3Path OrientToPath(float p_lookAhead)
        {
            orient = true;
            lookAhead = p_lookAhead;
            return this;
        }

        // The tween starts from the current value: it becomes the first point if it is not already.
        internal void Startup(Vector3 current)
        {
            Vector3[] points = path;
            if (current != path[0])
            {
                points = new Vector3[path.Length + 1];
                points[0] = current;
                System.Array.Copy(path, 0, points, 1, path.Length);
            }
            controlPoints = PathMath.ControlPoints(points);
            runningLengths = PathMath.RunningLengths(controlPoints);
        }

        // The point a fraction t of the path's length along it.
        internal Vector3 PointAt(float t)
        {
            int steps = runningLengths.Length - 1;
            float total = runningLengths[steps];
            if (t <= 0f || total <= 0f)
                return PathMath.Interp(controlPoints, 0f);
            if (t >= 1f)
                return PathMath.Interp(controlPoints, 1f);
            float wanted = t * total;
            int i = System.Array.BinarySearch(runningLengths, wanted);
            if (i < 0)
                i = ~i - 1;
            if (i >= steps)
                i = steps - 1;
            float span = runningLengths[i + 1] - runningLengths[i];
            float within = span > 0f ? (wanted - runningLengths[i]) / span : 0f;
            return PathMath.Interp(controlPoints, (i + within) / steps);
        }

        internal void Orient(Transform transform, bool local, float t)
        {
            Vector3 ahead = t + lookAhead <= 1f
                ? PointAt(t + lookAhead)
                : PointAt(t) + (PointAt(1f) - PointAt(1f - lookAhead));
            if (local && transform.parent != null)
                ahead = transform.parent.TransformPoint(ahead);
            transform.LookAt(ahead);
        }
    }
}
