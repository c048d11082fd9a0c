// Stands in for iTween (global namespace): the path maths (PathLength, PointOnPath, DrawPath) on
// a Catmull-Rom curve through the points, and MoveTo, MoveBy and RotateBy driven by an iTween.Hash
// of arguments. The tweens really run, on the shared engine in stubs/DOTween/TweenRunner.cs.
using System;
using System.Collections;
using StandIn.Tweening;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad,
        easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart,
        easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine,
        easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc,
        linear, spring,
        easeInBounce, easeOutBounce, easeInOutBounce,
        easeInBack, easeOutBack, easeInOutBack,
        easeInElastic, easeOutElastic, easeInOutElastic,
        punch
    }

    /// <summary>
    /// This stub has only pingPong. iTween also defines none and loop, so parsing those names
    /// throws here.
    /// </summary>
    public enum LoopType { pingPong }

    #region Paths

    public static float PathLength(Vector3[] path)
    {
        float[] run = PathMath.RunningLengths(PathMath.ControlPoints(path));
        return run[run.Length - 1];
    }

    public static Vector3 PointOnPath(Vector3[] path, float percent)
    {
        return PathMath.Interp(PathMath.ControlPoints(path), percent);
    }

    public static void DrawPath(Vector3[] path, Color color)
    {
        Vector3[] samples = PathMath.Samples(PathMath.ControlPoints(path));
        Gizmos.color = color;
        for (int i = 1; i < samples.Length; i++)
        {
            Gizmos.DrawLine(samples[i - 1], samples[i]);
        }
    }

    #endregion

    #region Tweens

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    // to an absolute world position on the axes given
    public static void MoveTo(GameObject target, Hashtable args)
    {
        new MotionTween(target, args, Motion.MoveTo);
    }

    // by an amount in the object's own space
    public static void MoveBy(GameObject target, Hashtable args)
    {
        new MotionTween(target, args, Motion.MoveBy);
    }

    // by an amount in whole turns about the object's own axes
    public static void RotateBy(GameObject target, Hashtable args)
    {
        new MotionTween(target, args, Motion.RotateBy);
    }

    enum Motion { MoveTo, MoveBy, RotateBy }

    sealed class MotionTween : TweenRunner
    {
        readonly Transform transform;
        readonly Motion motion;
        readonly float? x, y, z;
        Vector3 startPosition, endPosition, turn;
        Quaternion startRotation;

        internal MotionTween(GameObject target, Hashtable args, Motion motion)
        {
            this.target = target;
            this.motion = motion;
            transform = target.transform;
            Hashtable lower = new Hashtable();
            foreach (DictionaryEntry e in args)
                lower[((string)e.Key).ToLowerInvariant()] = e.Value;
            // Only x, y, z, time, delay, easetype and looptype are read. Other keys that iTween
            // honours, such as position, islocal, speed or oncomplete, are ignored in this stub.
            x = Number(lower, "x");
            y = Number(lower, "y");
            z = Number(lower, "z");
            loopDuration = Number(lower, "time") ?? 1f;
            delay = Number(lower, "delay") ?? 0f;
            ease = Curve.OutExpo;
            if (lower["easetype"] != null)
                ease = Easing.Named(lower["easetype"].ToString());
            if (lower["looptype"] != null && Enum.Parse(typeof(LoopType), lower["looptype"].ToString(), true) is LoopType.pingPong)
            {
                loops = -1;
                yoyo = true;
            }
            Launch();
        }

        static float? Number(Hashtable args, string key)
        {
            return args[key] == null ? (float?)null : Convert.ToSingle(args[key]);
        }

        protected override void Startup()
        {
            startPosition = transform.position;
            startRotation = transform.localRotation;
            Vector3 amount = new Vector3(x ?? 0f, y ?? 0f, z ?? 0f);
            if (motion == Motion.MoveTo)
                endPosition = new Vector3(x ?? startPosition.x, y ?? startPosition.y, z ?? startPosition.z);
            else if (motion == Motion.MoveBy)
                endPosition = startPosition + transform.rotation * amount;
            else
                turn = amount * 360f;
        }

        protected override void Apply(float f)
        {
            float e = Eased(f);
            if (motion == Motion.RotateBy)
                transform.localRotation = startRotation * Quaternion.Euler(turn * e);
            else
                transform.position = startPosition + (endPosition - startPosition) * e;
        }
    }

    #endregion
}
