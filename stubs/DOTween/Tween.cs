// Small working replacement of DOTween (DG.Tweening): tweens of a value from its start to its end
// over a duration, after a delay, with easing, advanced each frame by the engine's player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only five eases exist here, and Unset and OutQuad both use the OutQuad curve; DOTween
    /// defines many more eases.
    /// </summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }

    public abstract class Tween
    {
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal bool isIndependentUpdate;
        internal bool isRelative;
        internal bool isStarted;
        internal bool isComplete;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;

        /// <summary>Takes the start value, when the delay has passed.</summary>
        internal abstract void Begin();

        internal abstract void Apply(float easedPosition);

        internal void Advance(float deltaTime)
        {
            elapsed += deltaTime;
            if (isComplete || elapsed < delay)
                return;
            float position = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
            if (position >= 1f)
            {
                CompleteNow();
                return;
            }
            if (!isStarted)
            {
                isStarted = true;
                Begin();
            }
            Apply(Evaluate(position));
        }

        /// <summary>Jumps to the end value and calls OnComplete, once.</summary>
        internal void CompleteNow()
        {
            if (isComplete)
                return;
            if (!isStarted)
            {
                isStarted = true;
                Begin();
            }
            Apply(1f);
            isComplete = true;
            DOTween.tweens.Remove(this);
            if (onComplete != null)
                onComplete();
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                default: return -t * (t - 2f);
            }
        }
    }

    public abstract class Tweener : Tween
    {
        internal abstract void SetFrom(bool isRelative);
    }

    sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly Func<T, T, T> add;
        readonly Func<T, T, float, T> lerp;
        T from;
        T to;
        bool hasFrom;

        internal ValueTweener(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, T> add, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.add = add;
            this.lerp = lerp;
            to = endValue;
            this.duration = duration;
        }

        internal override void Begin()
        {
            if (hasFrom)
                return;
            from = getter();
            if (isRelative)
                to = add(from, to);
        }

        /// <summary>The end value becomes the start (added to the current one when relative) and the current value the end.</summary>
        internal override void SetFrom(bool relative)
        {
            T current = getter();
            from = relative ? add(current, to) : to;
            to = current;
            hasFrom = true;
            setter(from);
        }

        internal override void Apply(float easedPosition)
        {
            setter(lerp(from, to, easedPosition));
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;

        internal static T Play<T>(T tween) where T : Tween
        {
            if (driver == null)
            {
                tweens.Clear();
                driver = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static Tweener To<T>(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, T> add, Func<T, T, float, T> lerp)
        {
            return Play(new ValueTweener<T>(getter, setter, endValue, duration, add, lerp));
        }
    }

    /// <summary>Advances the tweens each frame, on scaled time unless a tween is independent of it.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// Tweens advance only in Update here; DOTween can also run them in LateUpdate, in
        /// FixedUpdate or manually, by update type.
        /// </summary>
        void Update()
        {
            foreach (var tween in DOTween.tweens.ToArray())
                tween.Advance(tween.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
        }
    }
}
