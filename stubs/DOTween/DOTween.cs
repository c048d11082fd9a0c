// Stands in for DOTween (namespace DG.Tweening): DOTween.To on getter/setter pairs, completion and
// look-up by id, the Tween and Tweener handles and the enums and callback type the game names.
// The tweens really run, on the shared engine in TweenRunner.cs.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using StandIn.Tweening;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only five of DOTween's eases exist here, and UpdateType and RotateMode keep only their first
    /// mode. Each Ease name must also be a Curve name, because SetEase looks the curve up by that
    /// name.
    /// </summary>
    public enum Ease { Linear, InOutSine, OutCubic, InOutCubic, OutQuint }
    public enum UpdateType { Normal }
    public enum RotateMode { Fast }

    public abstract class Tween : TweenRunner
    {
        internal object id;
        internal TweenCallback onComplete, onUpdate, onRewind;

        public float timeScale { get => speed; set => speed = value; }

        protected override void Updated()
        {
            if (onUpdate != null)
                onUpdate();
        }

        protected override void Completed()
        {
            if (onComplete != null)
                onComplete();
        }

        protected override void Rewound()
        {
            if (onRewind != null)
                onRewind();
        }
    }

    public abstract class Tweener : Tween { }

    // Safe mode: a getter or setter that throws (its object destroyed) ends the tween quietly.
    internal sealed class TweenerOf<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly T end;
        T start;

        internal TweenerOf(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp, UnityEngine.Object target)
        {
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.lerp = lerp;
            this.target = target;
            loopDuration = duration;
            Launch();
        }

        protected override void Startup()
        {
            try { start = getter(); }
            catch (Exception) { Kill(); }
        }

        protected override void Apply(float f)
        {
            try { setter(lerp(start, end, Eased(f))); }
            catch (Exception) { Kill(); }
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// Only Vector3 and Vector4 overloads exist, where DOTween has many value types.
        /// </summary>
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new TweenerOf<Vector3>(getter, setter, endValue, duration, Vector3.LerpUnclamped, null);
        }

        public static Tweener To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration)
        {
            return new TweenerOf<Vector4>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, null);
        }

        // Returns how many tweens it completed.
        public static int Complete(object targetOrId)
        {
            int count = 0;
            foreach (Tween t in Matching(targetOrId, false))
                if (t.CompleteNow())
                    count++;
            return count;
        }

        // null when there is none
        public static List<Tween> TweensById(object id, bool playingOnly = false)
        {
            List<Tween> found = new List<Tween>();
            foreach (Tween t in Matching(id, true))
                if (!playingOnly || t.IsPlaying)
                    found.Add(t);
            return found.Count > 0 ? found : null;
        }

        static List<Tween> Matching(object targetOrId, bool idOnly)
        {
            List<Tween> found = new List<Tween>();
            foreach (TweenRunner r in TweenEngine.live)
                if (r is Tween t && !t.dead && (Equals(t.id, targetOrId) || !idOnly && (object)t.target == targetOrId))
                    found.Add(t);
            return found;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}
