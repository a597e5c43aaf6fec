// Small working replacement of DOTween (DG.Tweening): the shortcut, settings and control extension
// methods the game's tweeners call.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return DOTween.To(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration,
                (a, b) => a + b, (a, b, t) => a + (b - a) * t);
        }

        /// <summary>
        /// Tweens the change from the current colour to the end colour, adding each step's part of it
        /// to the image's colour, so that other tweens of the same colour blend with it.
        /// </summary>
        public static Tweener DOBlendableColor(this Image target, Color endValue, float duration)
        {
            var applied = new Color(0, 0, 0, 0);
            return DOTween.To(() => applied, v => { target.color += v - applied; applied = v; }, endValue - target.color, duration,
                (a, b) => a + b, (a, b, t) => a + (b - a) * t);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.isRelative = true;
            return t;
        }

        public static T From<T>(this T t, bool isRelative) where T : Tweener
        {
            t.SetFrom(isRelative);
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>True: the tween runs on unscaled time.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Complete(this Tween t)
        {
            t.CompleteNow();
        }
    }
}
