// Stand-in for DOTween (tweening library): Tween/Tweener, Ease, LoopType and the frame loop that drives them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// This stub has four eases, while DOTween's Ease has many more, such as InQuad, InSine and
    /// Flash; Evaluate here uses the OutQuad curve for every value it does not list.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        InOutSine,
        OutBack
    }

    /// <summary>
    /// DOTween's LoopType also has Incremental, which this stub lacks, so only Restart and Yoyo
    /// loops can be set.
    /// </summary>
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// A change of one value over time, advanced by the hidden "[DOTween]" object each frame.
    /// </summary>
    public abstract class Tween
    {
        internal string id;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true;

        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool isKilled;

        internal abstract void DoAdvance(float deltaTime);
        internal abstract void DoSetDelay(float value);
        internal abstract void DoPlay();
        internal abstract void DoRestart();
        internal abstract void DoRewind(bool includeDelay);
        internal abstract void DoKill(bool complete);
        internal abstract bool DoTargetDestroyed();
    }

    /// <summary>
    /// Tweens a value held as a Vector3 (a float uses x). The start value is read when the tween
    /// starts, that is after its delay.
    /// </summary>
    public class Tweener : Tween
    {
        internal enum Mode
        {
            Absolute,
            Blendable,
            Rotation
        }

        private readonly UnityEngine.Object target;
        private readonly bool hasTarget;
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Mode mode;
        private Vector3 endValue;
        private Vector3 startValue;
        private Vector3 changeValue;
        private Vector3 blendApplied;
        private bool started;
        private float delayLeft;
        private double elapsed;
        internal bool isRelative;
        internal bool isFrom;
        internal bool snapping;

        internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, Mode mode)
        {
            this.target = target;
            hasTarget = !ReferenceEquals(target, null);
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.mode = mode;
            TweenManager.Add(this);
        }

        internal override bool DoTargetDestroyed()
        {
            return hasTarget && target == null;
        }

        internal override void DoAdvance(float deltaTime)
        {
            if (isKilled || isComplete || !isPlaying)
            {
                return;
            }
            if (delayLeft > 0f)
            {
                delayLeft -= deltaTime;
                if (delayLeft > 0f)
                {
                    return;
                }
                deltaTime = -delayLeft;
                delayLeft = 0f;
            }
            if (!started)
            {
                Startup();
            }
            elapsed += deltaTime;
            Goto(elapsed);
        }

        internal override void DoSetDelay(float value)
        {
            delay = value;
            delayLeft = value;
        }

        private void Startup()
        {
            started = true;
            blendApplied = new Vector3(0f, 0f, 0f);
            if (mode == Mode.Blendable)
            {
                startValue = new Vector3(0f, 0f, 0f);
                changeValue = endValue;
                return;
            }
            Vector3 current = getter();
            Vector3 end = isRelative ? Add(current, endValue) : endValue;
            if (isFrom)
            {
                startValue = end;
                end = current;
            }
            else
            {
                startValue = current;
            }
            changeValue = Sub(end, startValue);
            if (mode == Mode.Rotation)
            {
                // The shortest way round on each axis.
                changeValue = new Vector3(ShortAngle(changeValue.x), ShortAngle(changeValue.y), ShortAngle(changeValue.z));
            }
            if (isFrom)
            {
                Apply(0f);
            }
        }

        /// <summary>
        /// Sets the value for a time counted from the start of the first loop.
        /// </summary>
        private void Goto(double time)
        {
            if (duration <= 0f)
            {
                Complete();
                return;
            }
            int loop = (int)(time / duration);
            if (loops > 0 && loop >= loops)
            {
                Complete();
                return;
            }
            float t = (float)((time - loop * (double)duration) / duration);
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                t = 1f - t;
            }
            Apply(Evaluate(ease, t));
        }

        private void Complete()
        {
            // A Yoyo with an even number of loops ends where it began.
            bool backAtStart = loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0;
            Apply(backAtStart ? 0f : 1f);
            isComplete = true;
            isPlaying = false;
            if (autoKill)
            {
                isKilled = true;
                TweenManager.Remove(this);
            }
        }

        private void Apply(float t)
        {
            Vector3 value = Add(startValue, Scale(changeValue, t));
            if (mode == Mode.Blendable)
            {
                setter(Sub(value, blendApplied));
                blendApplied = value;
                return;
            }
            if (snapping)
            {
                value = new Vector3((float)Math.Round(value.x), (float)Math.Round(value.y), (float)Math.Round(value.z));
            }
            setter(value);
        }

        internal override void DoPlay()
        {
            if (!isKilled && !isComplete)
            {
                isPlaying = true;
            }
        }

        internal override void DoRestart()
        {
            if (isKilled)
            {
                return;
            }
            DoRewind(true);
            isPlaying = true;
        }

        internal override void DoRewind(bool includeDelay)
        {
            if (isKilled)
            {
                return;
            }
            // The start value read when the tween first started is kept and set again.
            if (started)
            {
                Apply(0f);
            }
            delayLeft = includeDelay ? delay : 0f;
            elapsed = 0;
            isComplete = false;
            isPlaying = false;
        }

        internal override void DoKill(bool complete)
        {
            if (isKilled)
            {
                return;
            }
            if (complete && loops > 0 && !isComplete)
            {
                if (!started)
                {
                    Startup();
                }
                bool keep = autoKill;
                autoKill = false;
                Complete();
                autoKill = keep;
            }
            isKilled = true;
            isPlaying = false;
            TweenManager.Remove(this);
        }

        private static float ShortAngle(float degrees)
        {
            float a = degrees % 360f;
            if (a > 180f)
            {
                a -= 360f;
            }
            else if (a < -180f)
            {
                a += 360f;
            }
            return a;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.OutBack:
                    {
                        const float overshoot = 1.70158f;
                        float u = t - 1f;
                        return u * u * ((overshoot + 1f) * u + overshoot) + 1f;
                    }
                default:
                    return 1f - (1f - t) * (1f - t);
            }
        }

        private static Vector3 Add(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        private static Vector3 Sub(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        private static Vector3 Scale(Vector3 a, float s)
        {
            return new Vector3(a.x * s, a.y * s, a.z * s);
        }
    }

    /// <summary>
    /// The live tweens and the hidden object whose Update advances them by Time.deltaTime.
    /// </summary>
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static TweenRunner runner;

        internal static void Add(Tween tween)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        internal static void Update(float deltaTime)
        {
            Tween[] live = tweens.ToArray();
            for (int i = 0; i < live.Length; i++)
            {
                Tween tween = live[i];
                if (tween.isKilled)
                {
                    continue;
                }
                if (tween.DoTargetDestroyed())
                {
                    tween.DoKill(false);
                    continue;
                }
                try
                {
                    tween.DoAdvance(deltaTime);
                }
                catch (Exception e)
                {
                    // A tween whose setter throws is dropped; the others go on.
                    Debug.Log("[DOTween] tween killed after an error: " + e.Message);
                    tween.DoKill(false);
                }
            }
        }
    }

    internal sealed class TweenRunner : MonoBehaviour
    {
        private void Update()
        {
            // This stub always advances tweens in Update by the scaled Time.deltaTime. DOTween
            // also lets SetUpdate choose late, fixed or time-scale-independent updates and applies
            // DOTween.timeScale, and neither exists here.
            TweenManager.Update(Time.deltaTime);
        }
    }
}
