// Stands in for HOTween v1 (namespace Holoville.HOTween): HOTween.To on the named properties or
// fields of any object (the game tweens Transforms), with the TweenParms builder, the Tweener handle,
// the callbacks and the enums the game names. The tweens really run, on the shared engine in
// stubs/DOTween/TweenRunner.cs.
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Plugins;
using StandIn.Tweening;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear,
        EaseInSine, EaseOutSine, EaseInOutSine,
        EaseInQuad, EaseOutQuad, EaseInOutQuad,
        EaseInCubic, EaseOutCubic, EaseInOutCubic,
        EaseOutQuart,
        EaseInQuint, EaseOutQuint, EaseInOutQuint,
        EaseOutBack
    }
    public enum UpdateType { Update, TimeScaleIndependentUpdate }
    public enum LoopType { Yoyo }
    public enum PathType { Curved }

    public class TweenDelegate
    {
        public delegate void TweenCallback();
        public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
    }

    public class TweenEvent
    {
        internal TweenEvent(Tweener tween)
        {
            this.tween = tween;
        }

        public Tweener tween { get; }
    }

    public class HOTween
    {
        public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
        {
            return new Tweener(p_target, p_duration, p_parms);
        }

        // Kills every tween of the target; returns how many.
        public static int Kill(object p_target)
        {
            int count = 0;
            foreach (TweenRunner r in TweenEngine.live)
                if (r is Tweener t && !t.dead && t.tweenTarget == p_target)
                {
                    t.Kill();
                    count++;
                }
            return count;
        }
    }

    // A builder; HOTween.To copies what it holds, so later changes reach only later tweens.
    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
        internal Curve ease = Curve.OutQuad;
        internal float delay;
        internal int loops = 1;
        internal bool yoyo, independent;
        internal TweenDelegate.TweenCallback onComplete;
        internal TweenDelegate.TweenCallbackWParms onCompleteWParms, onUpdateWParms;

        public TweenParms Prop(string p_propName, object p_endVal)
        {
            props.Add(new KeyValuePair<string, object>(p_propName, p_endVal));
            return this;
        }

        public TweenParms Ease(EaseType p_easeType)
        {
            ease = Easing.Named(p_easeType.ToString());
            return this;
        }

        public TweenParms Delay(float p_delay)
        {
            delay = p_delay;
            return this;
        }

        public TweenParms Loops(int p_loops, LoopType p_loopType)
        {
            loops = p_loops;
            yoyo = p_loopType == global::Holoville.HOTween.LoopType.Yoyo;
            return this;
        }

        public TweenParms UpdateType(UpdateType p_updateType)
        {
            independent = p_updateType == global::Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
        {
            onComplete = p_function;
            onCompleteWParms = null;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            // p_funcParms is ignored in this stub; in HOTween the extra parameters reach the
            // callback through the TweenEvent's parms, which this stub's TweenEvent does not
            // carry.
            onCompleteWParms = p_function;
            onComplete = null;
            return this;
        }

        public TweenParms OnUpdate(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
        {
            // Here too p_funcParms is ignored, unlike HOTween, which passes them on in the
            // TweenEvent.
            onUpdateWParms = p_function;
            return this;
        }
    }

    public class Tweener : TweenRunner
    {
        // One tweened property or field: Vector3, Quaternion or a path.
        sealed class PropTween
        {
            internal PropertyInfo property;
            internal FieldInfo field;
            internal object end, start;
        }

        internal readonly object tweenTarget;
        readonly List<PropTween> propTweens = new List<PropTween>();
        readonly TweenDelegate.TweenCallback onComplete;
        readonly TweenDelegate.TweenCallbackWParms onCompleteWParms, onUpdateWParms;
        readonly TweenEvent tweenEvent;

        internal Tweener(object p_target, float p_duration, TweenParms p_parms)
        {
            tweenTarget = p_target;
            target = p_target as Object;
            loopDuration = p_duration;
            ease = p_parms.ease;
            delay = p_parms.delay;
            loops = p_parms.loops;
            yoyo = p_parms.yoyo;
            independent = p_parms.independent;
            onComplete = p_parms.onComplete;
            onCompleteWParms = p_parms.onCompleteWParms;
            onUpdateWParms = p_parms.onUpdateWParms;
            tweenEvent = new TweenEvent(this);
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            foreach (KeyValuePair<string, object> prop in p_parms.props)
            {
                PropTween pt = new PropTween();
                pt.property = p_target.GetType().GetProperty(prop.Key, flags);
                if (pt.property == null)
                    pt.field = p_target.GetType().GetField(prop.Key, flags);
                pt.end = prop.Value;
                propTweens.Add(pt);
            }
            Launch();
        }

        public bool isComplete => complete;
        // time played, loops included, the delay not
        public float elapsed => position;
        // of one loop
        public float duration => loopDuration;

        public void Complete()
        {
            CompleteNow();
        }

        protected override void Startup()
        {
            foreach (PropTween pt in propTweens)
            {
                pt.start = pt.property != null ? pt.property.GetValue(tweenTarget) : pt.field.GetValue(tweenTarget);
                if (pt.end is PlugVector3Path path)
                    path.Startup((Vector3)pt.start);
            }
        }

        protected override void Apply(float f)
        {
            foreach (PropTween pt in propTweens)
            {
                object value;
                float pathPercentage = 0f;
                PlugVector3Path path = pt.end as PlugVector3Path;
                if (path != null)
                    value = path.PointAt(pathPercentage = Easing.Evaluate(path.ease, f));
                else if (pt.end is Quaternion q)
                    value = Quaternion.SlerpUnclamped((Quaternion)pt.start, q, Eased(f));
                else
                    value = Vector3.LerpUnclamped((Vector3)pt.start, (Vector3)pt.end, Eased(f));
                if (pt.property != null)
                    pt.property.SetValue(tweenTarget, value);
                else
                    pt.field.SetValue(tweenTarget, value);
                if (path != null && path.orient && tweenTarget is Transform t)
                    path.Orient(t, pt.property != null && pt.property.Name == "localPosition", pathPercentage);
            }
        }

        protected override void Updated()
        {
            if (onUpdateWParms != null)
                onUpdateWParms(tweenEvent);
        }

        protected override void Completed()
        {
            if (onComplete != null)
                onComplete();
            if (onCompleteWParms != null)
                onCompleteWParms(tweenEvent);
        }
    }
}

namespace Holoville.HOTween.Core { }
namespace Holoville.HOTween.Core.Enums { }
namespace Holoville.HOTween.Plugins.Core { }
