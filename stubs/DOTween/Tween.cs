// Small replacement for the DOTween tween library (tweens, loops, ease, delay, completion), for running the game without Unity.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only two eases exist here, while DOTween has many more.
    /// </summary>
    public enum Ease
    {
        Linear,
        InOutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum RotateMode
    {
        Fast
    }

    // A running tween: advanced by the stand-in host's frames (scaled time), dropped on Host.Reset.
    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();

        internal UnityEngine.Object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType;
        /// <summary>
        /// Without SetEase the ease stays Linear here, unlike DOTween, whose default ease is
        /// OutQuad.
        /// </summary>
        internal Ease ease;
        internal bool autoKill = true;
        internal Action onComplete;
        internal Func<Action<float>> startup;

        float elapsed;
        bool started;
        bool playing = true;
        bool completed;
        bool killed;
        Action<float> apply;

        static Tween()
        {
            Host.OnTick += Tick;
            Host.OnReset += running.Clear;
        }

        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            running.Add(this);
        }

        static void Tick(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
            {
                // As in Unity, an error in a tween or its callback is logged and only that tween stops.
                try
                {
                    t.Step(deltaTime);
                }
                catch (Exception e)
                {
                    t.killed = true;
                    Host.Errors.Add(e);
                }
            }
            running.RemoveAll(t => t.killed);
        }

        void Step(float deltaTime)
        {
            if (killed || completed || !playing)
            {
                return;
            }
            if (target == null)
            {
                killed = true;
                return;
            }
            if (delay > 0)
            {
                delay -= deltaTime;
                if (delay > 0)
                {
                    return;
                }
                deltaTime = -delay;
                delay = 0;
            }
            Start();
            elapsed += deltaTime;
            if (loops >= 0 && elapsed >= duration * loops - 0.0001f)
            {
                Finish();
                return;
            }
            Render();
        }

        void Start()
        {
            if (!started)
            {
                started = true;
                apply = startup();
            }
        }

        void Render()
        {
            int loop = 0;
            float f = 1;
            if (duration > 0)
            {
                loop = (int)(elapsed / duration);
                f = elapsed / duration - loop;
            }
            if (loops >= 0 && loop >= loops)
            {
                loop = loops - 1;
                f = 1;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                f = 1 - f;
            }
            apply(Evaluate(f));
        }

        float Evaluate(float t)
        {
            if (ease != Ease.InOutBack)
            {
                return t;
            }
            const float s = 1.70158f * 1.525f;
            t *= 2;
            if (t < 1)
            {
                return 0.5f * (t * t * ((s + 1) * t - s));
            }
            t -= 2;
            return 0.5f * (t * t * ((s + 1) * t + s) + 2);
        }

        // Jumps to the end of the last loop, then calls OnComplete (then kills, unless auto-kill is off).
        void Finish()
        {
            Start();
            elapsed = duration * Math.Max(loops, 1);
            Render();
            completed = true;
            if (autoKill)
            {
                killed = true;
            }
            if (onComplete != null)
            {
                onComplete();
            }
        }

        internal void DoKill(bool complete)
        {
            if (killed)
            {
                return;
            }
            // As in the library, completing a tween that loops forever does nothing.
            if (complete && !completed && loops >= 0 && target != null)
            {
                Finish();
            }
            killed = true;
        }

        internal void SetPlaying(bool play)
        {
            playing = play;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> startup)
            : base(target, duration, startup)
        {
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T OnComplete<T>(this T t, Action action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    // Kill, Play and Pause on a tween that was never made (null) do nothing.
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
            {
                t.DoKill(complete);
            }
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null)
            {
                t.SetPlaying(true);
            }
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null)
            {
                t.SetPlaying(false);
            }
            return t;
        }
    }
}
