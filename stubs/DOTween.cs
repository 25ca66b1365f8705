// Stand-in for DOTween (DG.Tweening): tweens that interpolate over game time, driven by EngineLoop.TweenUpdate.
// Linear ease only. Like DOTween, a tween starts on the next tween update and captures its start
// values then; a completed tween is killed unless SetAutoKill(false).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode
    {
        // Shortest way to the end rotation (the only mode the game uses).
        Fast
    }

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal float delay;
        internal float delayLeft;
        internal bool started;
        internal bool playing = true;
        internal bool completed;
        internal bool killed;
        internal bool autoKill = true;
        internal Sequence owner;
        internal TweenCallback onComplete;
        // The object the tween changes; when it is destroyed the tween stops silently.
        internal UnityEngine.Object target;

        internal bool TargetGone
        {
            get { return (object)target != null && !target; }
        }

        /// <summary>Captures the start values.</summary>
        internal abstract void Startup();

        /// <summary>Sets the values at progress f (0..1).</summary>
        internal abstract void Apply(float f);

        /// <summary>Puts the values back to the start (Restart).</summary>
        internal virtual void Rewind()
        {
            if (started && !TargetGone)
            {
                Apply(0f);
            }
        }

        internal void Advance(float dt)
        {
            if (delayLeft > 0f)
            {
                delayLeft -= dt;
                if (delayLeft > 0f)
                {
                    return;
                }
                dt = -delayLeft;
                delayLeft = 0f;
            }
            EnsureStarted();
            elapsed += dt;
            // Progress is applied exactly as the elapsed fraction, so every tween here moves at a
            // constant rate. DOTween eases with OutQuad by default, so the timings match but the
            // values in between differ.
            float f = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            Apply(f);
            if (f >= 1f)
            {
                Finish();
            }
        }

        internal void EnsureStarted()
        {
            if (!started)
            {
                started = true;
                Startup();
            }
        }

        internal void Finish()
        {
            completed = true;
            playing = false;
            onComplete?.Invoke();
            if (autoKill && owner == null)
            {
                killed = true;
            }
        }
    }

    /// <summary>A tween of one value: the setup captures the start and returns how to apply progress.</summary>
    public class Tweener : Tween
    {
        private readonly Func<Action<float>> setup;
        private Action<float> apply;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = Math.Max(0f, duration);
            this.setup = setup;
            DOTween.Add(this);
        }

        internal override void Startup()
        {
            apply = setup();
        }

        internal override void Apply(float f)
        {
            if (!TargetGone)
            {
                apply?.Invoke(f);
            }
        }
    }

    /// <summary>Tweens placed one after another on a timeline.</summary>
    public sealed class Sequence : Tween
    {
        private readonly List<(float start, Tween tween)> items = new List<(float, Tween)>();

        internal Sequence()
        {
            DOTween.Add(this);
        }

        internal void AppendItem(Tween t)
        {
            // The child leaves the tween list: the sequence drives it from now on.
            DOTween.Remove(t);
            t.owner = this;
            t.playing = true;
            items.Add((duration, t));
            duration += t.duration;
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float f)
        {
            float time = f * duration;
            foreach (var (start, child) in items)
            {
                if (child.killed || child.TargetGone || (time < start && f < 1f))
                {
                    continue;
                }
                child.EnsureStarted();
                float local = child.duration <= 0f ? 1f : Mathf.Clamp01((time - start) / child.duration);
                if (f >= 1f)
                {
                    local = 1f;
                }
                child.Apply(local);
                if (local >= 1f && !child.completed)
                {
                    child.Finish();
                }
            }
        }

        internal override void Rewind()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                var child = items[i].tween;
                child.completed = false;
                child.Rewind();
            }
        }
    }

    /// <summary>Waits in a coroutine until the tween completes or is killed.</summary>
    internal sealed class WaitForTween : YieldInstruction
    {
        private readonly Tween tween;

        internal WaitForTween(Tween tween)
        {
            this.tween = tween;
        }

        public override bool keepWaiting
        {
            get { return !(tween.completed || tween.killed || tween.TargetGone); }
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static bool hooked;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Add(Tween t)
        {
            if (!hooked)
            {
                hooked = true;
                EngineLoop.TweenUpdate += Update;
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        private static void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in tweens.ToArray())
            {
                if (t.TargetGone)
                {
                    t.killed = true;
                }
                if (t.killed || !t.playing || t.completed)
                {
                    continue;
                }
                t.Advance(dt);
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    /// <summary>Settings and control. Each accepts a null tween and does nothing.</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            if (t != null)
            {
                t.autoKill = autoKillOnCompletion;
            }
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onComplete = action;
            }
            return t;
        }

        /// <summary>Recycling is DOTween's pooling; here tweens are never pooled, so this only returns t.</summary>
        public static T SetRecyclable<T>(this T t, bool recyclable = true) where T : Tween
        {
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && t != null && !s.started)
            {
                s.AppendItem(t);
            }
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null)
            {
                t.playing = false;
            }
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && !t.killed && !t.completed)
            {
                t.playing = true;
            }
            return t;
        }

        /// <summary>Back to the start values and playing again (a killed tween stays dead).</summary>
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1f)
        {
            if (t == null || t.killed)
            {
                return;
            }
            if (changeDelayTo >= 0f)
            {
                t.delay = changeDelayTo;
            }
            t.EnsureStarted();
            t.Rewind();
            t.elapsed = 0f;
            t.delayLeft = includeDelay ? t.delay : 0f;
            t.completed = false;
            t.playing = true;
        }

        /// <summary>Stops the tween for good; with complete it first jumps to the end and calls OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed)
            {
                return;
            }
            if (complete && !t.completed && !t.TargetGone)
            {
                t.EnsureStarted();
                t.Apply(1f);
                t.Finish();
            }
            t.killed = true;
        }

        public static YieldInstruction WaitForCompletion(this Tween t)
        {
            return t == null ? null : new WaitForTween(t);
        }
    }

    /// <summary>The shortcuts on engine objects. Each returns null for a null or destroyed target.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            if (target == null)
            {
                return null;
            }
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.position;
                return f => target.position = Snap(Vector3.LerpUnclamped(from, endValue, f), snapping);
            });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            if (target == null)
            {
                return null;
            }
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                return f => target.localPosition = Snap(Vector3.LerpUnclamped(from, endValue, f), snapping);
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (target == null)
            {
                return null;
            }
            Quaternion to = Quaternion.Euler(endValue);
            return new Tweener(target, duration, () =>
            {
                Quaternion from = target.rotation;
                return f => target.rotation = Quaternion.SlerpUnclamped(from, to, f);
            });
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (target == null)
            {
                return null;
            }
            Quaternion to = Quaternion.Euler(endValue);
            return new Tweener(target, duration, () =>
            {
                Quaternion from = target.localRotation;
                return f => target.localRotation = Quaternion.SlerpUnclamped(from, to, f);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            if (target == null)
            {
                return null;
            }
            Vector3 to = Vector3.one * endValue;
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return f => target.localScale = Vector3.LerpUnclamped(from, to, f);
            });
        }

        /// <summary>Swings the local scale by punch and back; it ends at the start scale.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            if (target == null)
            {
                return null;
            }
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return f => target.localScale = from + punch * Punch(f, vibrato, elasticity);
            });
        }

        /// <summary>Swings the local rotation by punch (Euler degrees) and back; it ends at the start rotation.</summary>
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            if (target == null)
            {
                return null;
            }
            return new Tweener(target, duration, () =>
            {
                Quaternion from = target.localRotation;
                return f => target.localRotation = from * Quaternion.Euler(punch * Punch(f, vibrato, elasticity));
            });
        }

        /// <summary>Shakes the camera's local position; it ends where it began.</summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            if (target == null)
            {
                return null;
            }
            Transform tr = target.transform;
            return new Tweener(target, duration, () =>
            {
                Vector3 from = tr.localPosition;
                // One random offset per shake step, vibrato steps a second; fixed seed keeps runs repeatable.
                int steps = Math.Max(1, (int)Math.Ceiling(vibrato * duration));
                var random = new System.Random(steps);
                var offsets = new Vector3[steps];
                for (int i = 0; i < steps; i++)
                {
                    // The randomness argument is ignored. Each offset may point in any direction
                    // and has a length of exactly strength. In DOTween, randomness limits how far
                    // each shake direction may turn from the previous one.
                    var dir = new Vector3((float)random.NextDouble() * 2f - 1f, (float)random.NextDouble() * 2f - 1f, (float)random.NextDouble() * 2f - 1f);
                    offsets[i] = dir.normalized * strength;
                }
                return f =>
                {
                    if (f >= 1f)
                    {
                        tr.localPosition = from;
                        return;
                    }
                    float fade = fadeOut ? 1f - f : 1f;
                    // The camera jumps from one fixed offset to the next, shrinking by 1 - f when
                    // fadeOut is set. DOTween moves smoothly through its shake points instead of
                    // snapping between them.
                    tr.localPosition = from + offsets[Math.Min(steps - 1, (int)(f * steps))] * fade;
                };
            });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            if (target == null)
            {
                return null;
            }
            return new Tweener(target, duration, () =>
            {
                Vector2 from = target.anchoredPosition;
                return f => target.anchoredPosition = Snap(Vector2.LerpUnclamped(from, endValue, f), snapping);
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            if (target == null)
            {
                return null;
            }
            return new Tweener(target, duration, () =>
            {
                float from = target.alpha;
                return f => target.alpha = from + (endValue - from) * f;
            });
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            if (target == null)
            {
                return null;
            }
            return new Tweener(target, duration, () =>
            {
                float from = target.color.a;
                return f =>
                {
                    Color c = target.color;
                    c.a = from + (endValue - from) * f;
                    target.color = c;
                };
            });
        }

        /// <summary>
        /// Punch curve: out to the full punch at once, then vibrato decaying swings back to 0 at the
        /// end; backward swings are scaled by elasticity.
        /// </summary>
        private static float Punch(float f, int vibrato, float elasticity)
        {
            if (f <= 0f || f >= 1f)
            {
                return 0f;
            }
            float s = (float)Math.Cos(f * Math.PI * Math.Max(1, vibrato));
            if (s < 0f)
            {
                s *= Mathf.Clamp01(elasticity);
            }
            return s * (1f - f);
        }

        private static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
        }

        private static Vector2 Snap(Vector2 v, bool snapping)
        {
            return snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v;
        }
    }
}
