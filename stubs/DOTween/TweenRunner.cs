// Shared engine of the tween stand-ins (DOTween here, HOTween and iTween beside it): the timing of
// one tween (delay, duration, loops, yoyo, time scale, independent update, backwards play) and the
// hidden driver MonoBehaviour whose Update advances every live tween once a frame.
using System.Collections.Generic;
using UnityEngine;

namespace StandIn.Tweening
{
    public abstract class TweenRunner
    {
        internal float delay, loopDuration;
        internal int loops = 1;                 // -1: forever
        internal bool yoyo, independent, autoKill = true;
        internal float speed = 1f;
        internal Curve ease = Curve.OutQuad;
        internal Object target;                 // the tween dies quietly with it

        internal float delayElapsed, position;  // position: time played, without the delay
        internal bool started, complete, dead, paused, backwards;

        // Reads the start values (when the delay has ended).
        protected abstract void Startup();
        // Sets the values for fraction f (0..1) of the current loop, before any ease.
        protected abstract void Apply(float f);
        protected virtual void Updated() { }
        protected virtual void Completed() { }
        // Played backwards to the start.
        protected virtual void Rewound() { }

        internal float TotalDuration => loops < 0 ? float.PositiveInfinity : loopDuration * loops;
        internal bool IsPlaying => !dead && !paused;
        protected float Eased(float f) => Easing.Evaluate(ease, f);

        protected void Launch()
        {
            TweenEngine.Add(this);
        }

        internal void Step()
        {
            if (dead || paused)
                return;
            if ((object)target != null && target == null)
            {
                dead = true;
                return;
            }
            float dt = (independent ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
            if (backwards)
            {
                if (!started)
                {
                    paused = true;
                    return;
                }
                position -= dt;
                bool rewound = position <= 0f;
                if (rewound)
                {
                    position = 0f;
                    paused = true;
                }
                Apply(Fraction());
                if (!dead)
                    Updated();
                if (rewound && !dead)
                    Rewound();
                return;
            }
            if (!started)
            {
                delayElapsed += dt;
                if (delayElapsed < delay)
                    return;
                dt = delayElapsed - delay;
                delayElapsed = delay;
                started = true;
                Startup();
                if (dead)
                    return;
            }
            position += dt;
            bool done = position >= TotalDuration;
            if (done)
                position = TotalDuration;
            Apply(Fraction());
            if (dead)
                return;
            Updated();
            if (done)
                Finish();
        }

        float Fraction()
        {
            if (loopDuration <= 0f)
                return 1f;
            int loop = (int)(position / loopDuration);
            float local = position - loop * loopDuration;
            if (loops > 0 && loop >= loops)
            {
                loop = loops - 1;
                local = loopDuration;
            }
            if (yoyo && loop % 2 == 1)
                local = loopDuration - local;
            return local / loopDuration;
        }

        void Finish()
        {
            complete = true;
            if (autoKill)
                dead = true;
            else
                paused = true;
            Completed();
        }

        internal void Kill()
        {
            dead = true;
        }

        // Jumps to the end and fires the completion; false if there was nothing to complete.
        internal bool CompleteNow()
        {
            if (dead || complete || loops < 0)
                return false;
            if (!started)
            {
                started = true;
                delayElapsed = delay;
                Startup();
                if (dead)
                    return false;
            }
            backwards = false;
            position = TotalDuration;
            Apply(Fraction());
            if (dead)
                return false;
            Finish();
            return true;
        }

        internal void PlayBackwards()
        {
            if (dead)
                return;
            backwards = true;
            complete = false;
            paused = false;
        }
    }

    internal static class TweenEngine
    {
        internal static readonly List<TweenRunner> live = new List<TweenRunner>();
        static TweenDriver driver;

        internal static void Add(TweenRunner tween)
        {
            if (driver == null)
            {
                // first use, or the driver went with the world it lived in: its tweens went too
                live.Clear();
                GameObject holder = new GameObject("[Tweens]");
                holder.hideFlags = HideFlags.HideInHierarchy;
                Object.DontDestroyOnLoad(holder);
                driver = holder.AddComponent<TweenDriver>();
            }
            live.Add(tween);
        }

        internal static void StepAll()
        {
            // tweens started by a callback during this pass begin next frame
            TweenRunner[] now = live.ToArray();
            for (int i = 0; i < now.Length; i++)
                now[i].Step();
            live.RemoveAll(t => t.dead);
        }
    }

    internal sealed class TweenDriver : MonoBehaviour
    {
        void Update()
        {
            TweenEngine.StepAll();
        }
    }
}
