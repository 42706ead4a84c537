// Replacement for the tween library DG.Tweening, written from its callers in this game: only the
// members they call. It really moves transforms over the engine's frame time, ticked from a hidden
// behaviour's Update. A tween plays by itself from the next frame and takes its start value when it
// begins; each loop starts again from there. It kills itself once all its loops are done, unless
// SetAutoKill(false) keeps it for a restart.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutSine,
        OutBack,
        InCirc,
        InElastic,
        OutBounce,
        InBounce
    }

    public enum RotateMode
    {
        Fast
    }

    public abstract class Tween
    {
        internal float delay;
        internal int loops = 1;
        internal bool killed, autoKill = true;
        internal double delayLeft, position;
        private int loopsDone;

        internal abstract double Duration { get; }

        // Sets what stands at this time of one loop.
        internal abstract void Goto(double time);

        // Puts back, latest first, what was changed since the loop began, ready to begin again.
        internal abstract void Rewind();

        internal void Tick(double deltaTime)
        {
            if (loopsDone == loops)
            {
                return;
            }
            delayLeft -= deltaTime;
            if (delayLeft > 0)
            {
                return;
            }
            position += -delayLeft;
            delayLeft = 0;
            if (position < Duration)
            {
                Goto(position);
                return;
            }
            Goto(Duration);
            if (++loopsDone == loops)
            {
                killed = autoKill;
                return;
            }
            position -= Duration;
            Rewind();
            Goto(position);
        }

        internal void Replay()
        {
            Rewind();
            delayLeft = delay;
            position = 0;
            loopsDone = 0;
        }
    }

    public class Tweener : Tween
    {
        internal readonly object target;
        /// <summary>
        /// The default here is Linear; DOTween's own default ease is OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal float overshoot = 1.70158f, period;
        private readonly float duration;
        private readonly Action begin;
        private readonly Action<float> apply;
        private bool begun;

        internal Tweener(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        internal override double Duration
        {
            get { return duration; }
        }

        internal override void Goto(double time)
        {
            if (!begun)
            {
                begun = true;
                begin();
            }
            apply(Evaluate(duration > 0 ? Math.Min(1, (float)(time / duration)) : 1));
        }

        internal override void Rewind()
        {
            if (begun)
            {
                apply(0);
            }
            begun = false;
        }

        private float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.OutBack:
                    return 1 + (overshoot + 1) * (t - 1) * (t - 1) * (t - 1) + overshoot * (t - 1) * (t - 1);
                case Ease.InCirc:
                    return 1 - (float)Math.Sqrt(1 - t * t);
                case Ease.InElastic:
                    if (t == 0 || t == 1)
                    {
                        return t;
                    }
                    var amplitude = Math.Max(overshoot, 1);
                    var cycle = period > 0 ? period : 0.3f;
                    var shift = cycle / (2 * Math.PI) * Math.Asin(1 / amplitude);
                    return (float)(-amplitude * Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1 - shift) * 2 * Math.PI / cycle));
                case Ease.OutBounce:
                    return Bounce(t);
                case Ease.InBounce:
                    return 1 - Bounce(1 - t);
                default:
                    return t;
            }
        }

        private static float Bounce(float t)
        {
            if (t < 1 / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    public class Sequence : Tween
    {
        private readonly List<KeyValuePair<double, Tween>> items = new List<KeyValuePair<double, Tween>>();
        private double end;

        internal override double Duration
        {
            get { return end; }
        }

        // After the tween's own delay, at the sequence's end.
        public Sequence Append(Tween tween)
        {
            DOTween.tweens.Remove(tween);
            end += tween.delay;
            items.Add(new KeyValuePair<double, Tween>(end, tween));
            end += tween.Duration;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            end += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add(new KeyValuePair<double, Tween>(end, new Tweener(null, 0, () => callback(), k => { })));
            return this;
        }

        internal override void Goto(double time)
        {
            foreach (var item in items.TakeWhile(item => item.Key <= time))
            {
                if (killed)
                {
                    return;
                }
                item.Value.Goto(time - item.Key);
            }
        }

        internal override void Rewind()
        {
            for (var i = items.Count - 1; i >= 0; i--)
            {
                items[i].Value.Rewind();
            }
        }

        // Moves every item later, so the interval plays again at each loop.
        internal void PrependInterval(float interval)
        {
            for (var i = 0; i < items.Count; i++)
            {
                items[i] = new KeyValuePair<double, Tween>(items[i].Key + interval, items[i].Value);
            }
            end += interval;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        private static TweenRunner runner;

        public static Sequence Sequence()
        {
            return Play(new Sequence());
        }

        public static void Kill(object target)
        {
            tweens.OfType<Tweener>().Where(t => t.target == target).ToList().ForEach(t => t.killed = true);
        }

        internal static T Play<T>(T tween) where T : Tween
        {
            // A new scene drops the hidden runner and what it played.
            if (runner == null || !Host.objects.Contains(runner.gameObject))
            {
                tweens.Clear();
                runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static Tweener To(Transform target, float duration, Func<Vector3> getter, Action<Vector3> setter,
            Func<Vector3, float, Vector3> at)
        {
            var from = new Vector3();
            return Play(new Tweener(target, duration, () => from = getter(), k => setter(at(from, k))));
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        void Update()
        {
            foreach (var tween in DOTween.tweens.ToList().Where(t => !t.killed))
            {
                tween.Tick(Time.deltaTime);
            }
            DOTween.tweens.RemoveAll(t => t.killed);
        }
    }

    public static class TweenExtensions
    {
        // Restart and Kill do nothing on a tween that is null or already killed.
        public static void Restart(this Tween tween)
        {
            if (tween != null && !tween.killed)
            {
                tween.Replay();
            }
        }

        public static void Kill(this Tween tween)
        {
            if (tween != null)
            {
                tween.killed = true;
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tweener
        {
            tween.ease = ease;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease, float amplitude, float period) where T : Tweener
        {
            tween.overshoot = amplitude;
            tween.period = period;
            return tween.SetEase(ease);
        }

        // On a sequence, it is an interval before its items, played again at each loop.
        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            var sequence = tween as Sequence;
            if (sequence != null)
            {
                sequence.PrependInterval(delay);
                return tween;
            }
            tween.delay = delay;
            tween.delayLeft = delay;
            return tween;
        }

        public static T SetAutoKill<T>(this T tween, bool autoKillOnCompletion) where T : Tween
        {
            tween.autoKill = autoKillOnCompletion;
            return tween;
        }

        // -1 repeats forever.
        public static T SetLoops<T>(this T tween, int loops) where T : Tween
        {
            tween.loops = loops;
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () => target.position, v => target.position = v,
                (from, k) => new Vector3(from.x + (endValue - from.x) * k, from.y, from.z));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () => target.position, v => target.position = v,
                (from, k) => new Vector3(from.x, from.y + (endValue - from.y) * k, from.z));
        }

        /// <summary>
        /// The mode is ignored: each Euler angle moves straight to its end, so going from 350 to 10
        /// degrees turns back through 340 degrees instead of taking DOTween's short way.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return DOTween.To(target, duration, () => target.rotation.eulerAngles, v => target.rotation.eulerAngles = v,
                (from, k) => from + (endValue - from) * k);
        }

        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato,
            float randomness, bool fadeOut)
        {
            // randomness and fadeOut are both ignored, so the swing is the same on every run and
            // always dies out; DOTween's shake picks random directions.
            return DOTween.To(target, duration, () => target.rotation.eulerAngles, v => target.rotation.eulerAngles = v,
                (from, k) => from + strength * Shake(k, vibrato));
        }

        public static Tweener DOShakePosition(this Transform target, float duration, float strength)
        {
            // Both axes swing by strength together in one fixed pattern of ten swings, where
            // DOTween's shake is random in direction.
            return DOTween.To(target, duration, () => target.position, v => target.position = v,
                (from, k) => from + new Vector3(strength, strength, 0) * Shake(k, 10));
        }

        // Swings vibrato times and always fades out, so it ends where it started.
        private static float Shake(float k, int vibrato)
        {
            return (float)Math.Cos(k * vibrato * 2 * Math.PI) * (1 - k);
        }
    }
}
