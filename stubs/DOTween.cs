// Stand-in for DOTween: the tweens this project starts, advanced on scaled time each frame by a
// hidden MonoBehaviour that the stand-in makes for itself.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public enum RotateMode { LocalAxisAdd }

    public enum Ease { OutQuad, Linear }

    public class Tween
    {
        internal float duration, delay, elapsed;
        internal Action begin, onComplete;
        internal Action<float> apply;
        internal Ease ease;
        bool started;

        public Tween OnComplete(Action action) { onComplete = action; return this; }
        public Tween SetDelay(float seconds) { delay = seconds; return this; }
        public Tween SetEase(Ease value) { ease = value; return this; }

        /// <summary>Advances by dt; true once done. The start value is read when the tween begins, after its delay.</summary>
        internal bool Step(float dt)
        {
            elapsed += dt;
            if (elapsed < delay) return false;
            if (!started) begin();
            started = true;
            float p = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            apply(ease == Ease.Linear ? p : p * (2 - p));
            return p >= 1;
        }
    }

    public class DOTween : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTween runner;

        public static Tween To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int from = 0;
            return Add(duration, () => from = getter(), p => setter((int)Math.Round(from + (endValue - from) * p)));
        }

        internal static Tween Add(float duration, Action begin, Action<float> apply)
        {
            if (runner == null)
            {
                GameObject g = new GameObject("[DOTween]");
                DontDestroyOnLoad(g);
                runner = g.AddComponent<DOTween>();
            }
            Tween t = new Tween { duration = duration, begin = begin, apply = apply };
            tweens.Add(t);
            return t;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.Step(Time.deltaTime)) continue;
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }

        void OnDestroy()
        {
            tweens.Clear();
            runner = null;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMoveX(this Transform t, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(duration, () => from = t.position.x, p => t.position = new Vector3(from + (endValue - from) * p, t.position.y, t.position.z));
        }

        public static Tween DOMoveY(this Transform t, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(duration, () => from = t.position.y, p => t.position = new Vector3(t.position.x, from + (endValue - from) * p, t.position.z));
        }

        /// <summary>
        /// The mode is ignored here and endValue is added to the world Euler angles, whereas
        /// DOTween's LocalAxisAdd rotates around the local axes.
        /// </summary>
        public static Tween DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(duration, () => from = t.eulerAngles, p => t.eulerAngles = from + endValue * p);
        }

        /// <summary>
        /// Only the x scale is read as the start, and all axes are set to one value; DOTween tweens
        /// each axis from its own start.
        /// </summary>
        public static Tween DOScale(this Transform t, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(duration, () => from = t.localScale.x, p => t.localScale = Vector3.one * (from + (endValue - from) * p));
        }

        /// <summary>Shakes around where it began, and ends there.</summary>
        public static Tween DOShakePosition(this Transform t, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            // vibrato, randomness and snapping are ignored here, and a new random offset is drawn
            // every frame.
            Vector3 from = Vector3.zero;
            System.Random random = new System.Random();
            return DOTween.Add(duration, () => from = t.position, p => t.position = p >= 1 ? from
                : from + new Vector3((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1, 0) * (strength * (fadeOut ? 1 - p : 1)));
        }
    }
}
