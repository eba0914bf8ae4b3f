// Replacement for DOTween (DG.Tweening), written from the game's calls: the tweens run on the stand-in
// engine's frames through a runner object kept across scenes, as the library does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Unset, Linear, OutQuad, InOutQuint }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        internal Ease ease = Ease.OutQuad;
        bool begun;

        /// <summary>Moves the tween on by dt; true once it has ended. A tween whose target is gone stops.</summary>
        internal virtual bool Advance(float dt)
        {
            if (!ReferenceEquals(target, null) && target == null) return true;
            if (!begun) { begun = true; if (begin != null) begin(); }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            if (apply != null) apply(Eased(t));
            if (t < 1) return false;
            if (onComplete != null) onComplete();
            return true;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutQuint: return t < 0.5f ? 16 * t * t * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 5) / 2;
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener : Tween { }

    public class Sequence : Tween
    {
        List<Tween> steps = new List<Tween>();
        int current;

        public Sequence Append(Tween t)
        {
            DOTween.running.Remove(t);
            steps.Add(t);
            return this;
        }
        public Sequence AppendInterval(float interval) { steps.Add(new Tween { duration = interval, ease = Ease.Linear }); return this; }

        internal override bool Advance(float dt)
        {
            // Unlike DOTween, time left over when a step ends is not carried into the next step:
            // that step starts with a zero advance, so a sequence runs a little longer than the
            // sum of its steps.
            while (current < steps.Count && steps[current].Advance(dt)) { current++; dt = 0; }
            if (current < steps.Count) return false;
            if (onComplete != null) onComplete();
            return true;
        }
    }

    public static class DOTween
    {
        internal static List<Tween> running = new List<Tween>();
        static Runner runner;

        internal static T Play<T>(T t) where T : Tween
        {
            if (runner == null)
            {
                running.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            running.Add(t);
            return t;
        }

        public static Sequence Sequence() { return Play(new Sequence()); }

        class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (var t in running.ToArray())
                    if (t.Advance(Time.deltaTime)) running.Remove(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>World rotation about z, by the shorter way round.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            float from = 0, delta = 0;
            var t = new Tweener { target = target, duration = duration };
            // Only z is tweened and x and y are forced to 0, while DOTween's DORotate tweens all
            // three angles.
            t.begin = () => { from = target.rotation.eulerAngles.z; delta = ((endValue.z - from) % 360 + 540) % 360 - 180; };
            t.apply = e => target.rotation = Quaternion.Euler(new Vector3(0, 0, from + delta * e));
            return DOTween.Play(t);
        }

        /// <summary>
        /// snapping is ignored; DOTween rounds the values to integers when it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            var t = new Tweener { target = target, duration = duration };
            t.begin = () => from = target.localPosition;
            t.apply = e => target.localPosition = from + (endValue - from) * e;
            return DOTween.Play(t);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color from = Color.white;
            var t = new Tweener { target = target, duration = duration };
            t.begin = () => from = target.color;
            t.apply = e => target.color = Color.Lerp(from, endValue, e);
            return DOTween.Play(t);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
    }
}
