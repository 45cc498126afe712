// Stand-in for DOTween (tweening library): DOTween.To, the Transform/Text shortcuts and the tween settings and controls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>
        /// Tweens any float through a getter and a setter; the start value is read when it starts.
        /// </summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(null, () => new Vector3(getter(), 0f, 0f), v => setter(v.x), new Vector3(endValue, 0f, 0f), duration, Tweener.Mode.Absolute);
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Adds byValue to localScale over the duration, by steps, so other tweens on the scale add up.
        /// </summary>
        public static Tweener DOBlendableScaleBy(this Transform target, Vector3 byValue, float duration)
        {
            return new Tweener(target, null, v =>
            {
                Vector3 s = target.localScale;
                target.localScale = new Vector3(s.x + v.x, s.y + v.y, s.z + v.z);
            }, byValue, duration, Tweener.Mode.Blendable);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            Tweener t = new Tweener(target, () => new Vector3(target.localPosition.y, 0f, 0f), v =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, v.x, p.z);
            }, new Vector3(endValue, 0f, 0f), duration, Tweener.Mode.Absolute);
            t.snapping = snapping;
            return t;
        }

        /// <summary>
        /// Turns to the given euler angles (world space) the shortest way round.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, Tweener.Mode.Rotation);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration, Tweener.Mode.Absolute);
        }
    }

    public static class ShortcutExtensions46
    {
        /// <summary>
        /// Tweens the alpha of the Text's color.
        /// </summary>
        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return new Tweener(target, () => new Vector3(target.color.a, 0f, 0f), v =>
            {
                Color c = target.color;
                target.color = new Color(c.r, c.g, c.b, v.x);
            }, new Vector3(endValue, 0f, 0f), duration, Tweener.Mode.Absolute);
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// With false the tween stays after it completes, so it can be rewound or restarted.
        /// </summary>
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            if (t != null)
            {
                t.autoKill = autoKillOnCompletion;
            }
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null)
            {
                t.DoSetDelay(delay);
            }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.ease = ease;
            }
            return t;
        }

        /// <summary>
        /// loops -1 repeats forever; Yoyo runs every second loop backwards.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null)
            {
                t.loops = loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// Stops the tween for good; with complete it first jumps to its end value. A killed tween ignores this.
        /// </summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
            {
                t.DoKill(complete);
            }
        }

        /// <summary>
        /// Plays a paused tween on from where it is; a completed or killed tween ignores this.
        /// </summary>
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null)
            {
                t.DoPlay();
            }
            return t;
        }

        /// <summary>
        /// Sets the start value back and pauses the tween.
        /// </summary>
        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t != null)
            {
                t.DoRewind(includeDelay);
            }
        }
    }
}
