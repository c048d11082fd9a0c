// Stands in for DOTween's extension methods: the settings chained on a new tween, the controls
// on a running one, and the Transform shortcuts (DOScale, DOScaleX, DOLocalRotate, DOLocalMoveY).
using StandIn.Tweening;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = Easing.Named(ease.ToString());
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay > 0f ? delay : 0f;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.independent = isIndependentUpdate;
            return t;
        }

        /// <summary>
        /// The update type is ignored here, where DOTween would run the tween in that loop; since
        /// this enum has only Normal, every tween advances in the driver's Update.
        /// </summary>
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween
        {
            t.independent = isIndependentUpdate;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onRewind = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (complete)
                t.CompleteNow();
            t.Kill();
        }

        public static void Complete(this Tween t)
        {
            t.CompleteNow();
        }

        // Time played, without the delay.
        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (includeLoops || t.loopDuration <= 0f)
                return t.position;
            return t.position >= t.TotalDuration ? t.loopDuration : t.position % t.loopDuration;
        }

        public static float Duration(this Tween t, bool includeLoops = true)
        {
            return includeLoops ? t.TotalDuration : t.loopDuration;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new TweenerOf<Vector3>(() => target.localScale, x => target.localScale = x, endValue, duration, Vector3.LerpUnclamped, target);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return new TweenerOf<float>(() => target.localScale.x, x =>
            {
                Vector3 s = target.localScale;
                s.x = x;
                target.localScale = s;
            }, endValue, duration, Mathf.LerpUnclamped, target);
        }

        // RotateMode.Fast: the shortest way to the end rotation.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new TweenerOf<Quaternion>(() => target.localRotation, x => target.localRotation = x, Quaternion.Euler(endValue), duration, Quaternion.SlerpUnclamped, target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new TweenerOf<float>(() => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration, Mathf.LerpUnclamped, target);
        }
    }
}
