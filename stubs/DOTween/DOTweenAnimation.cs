// Stand-in for DOTween Pro's DOTweenAnimation component: one tween set up in the inspector, played and restarted by id.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// What a DOTweenAnimation changes on its own GameObject. None makes no tween.
    /// </summary>
    public enum DOTweenAnimationType
    {
        None,
        Move,
        LocalMove,
        Rotate,
        Scale,
        Fade
    }

    /// <summary>
    /// Tweens its own GameObject: Move/LocalMove/Rotate/Scale go to endValueV3 (position, local
    /// position, euler angles, local scale), Fade takes the Graphic's alpha to endValueFloat. The tween
    /// is made at Start (or at the first call below) and is never killed on completion, so it can be
    /// rewound and restarted; it plays at Start when autoPlay is set.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public string id = "";
        public DOTweenAnimationType animationType;
        public float endValueFloat;
        public Vector3 endValueV3;
        public float duration = 1f;
        public float delay;
        public int loops = 1;
        public LoopType loopType;
        public Ease easeType = Ease.OutQuad;
        public bool isRelative;
        public bool isFrom;
        public bool autoPlay = true;

        private static readonly List<DOTweenAnimation> all = new List<DOTweenAnimation>();
        private Tweener tween;

        private void Awake()
        {
            Register(this);
        }

        private void Start()
        {
            if (tween == null)
            {
                CreateTween();
                if (tween != null && !autoPlay)
                {
                    tween.isPlaying = false;
                }
            }
        }

        private void OnDestroy()
        {
            if (tween != null)
            {
                tween.DoKill(false);
            }
            all.Remove(this);
        }

        /// <summary>
        /// Plays this component's tween again from its start (and delay). fromHere reads the start
        /// value anew from where the object is now.
        /// </summary>
        public void DORestart(bool fromHere = false)
        {
            if (fromHere && tween != null)
            {
                tween.DoKill(false);
                tween = null;
            }
            if (EnsureTween())
            {
                tween.DoRestart();
            }
        }

        /// <summary>
        /// Sets this component's tween back to its start value and pauses it.
        /// </summary>
        public void DORewind()
        {
            if (tween != null)
            {
                tween.DoRewind(true);
            }
        }

        /// <summary>
        /// Restarts the DOTweenAnimations on this GameObject whose id matches.
        /// </summary>
        public void DORestartById(string id)
        {
            DOTweenAnimation[] animations = GetComponents<DOTweenAnimation>();
            for (int i = 0; i < animations.Length; i++)
            {
                if (animations[i].id == id)
                {
                    animations[i].DORestart();
                }
            }
        }

        /// <summary>
        /// Restarts every DOTweenAnimation, on any GameObject, whose id matches.
        /// </summary>
        public void DORestartAllById(string id)
        {
            foreach (DOTweenAnimation animation in WithId(id))
            {
                animation.DORestart();
            }
        }

        /// <summary>
        /// Plays on every DOTweenAnimation, on any GameObject, whose id matches and that has not completed.
        /// </summary>
        public void DOPlayForwardAllById(string id)
        {
            foreach (DOTweenAnimation animation in WithId(id))
            {
                if (animation.EnsureTween())
                {
                    animation.tween.DoPlay();
                }
            }
        }

        private List<DOTweenAnimation> WithId(string id)
        {
            Register(this);
            all.RemoveAll(a => a == null);
            return all.FindAll(a => a.id == id);
        }

        private static void Register(DOTweenAnimation animation)
        {
            if (!all.Contains(animation))
            {
                all.Add(animation);
            }
        }

        /// <summary>
        /// Makes the tween (paused) if there is none yet or it was killed. False when there is nothing to tween.
        /// </summary>
        private bool EnsureTween()
        {
            Register(this);
            if (tween == null || tween.isKilled)
            {
                CreateTween();
                if (tween != null)
                {
                    tween.isPlaying = false;
                }
            }
            return tween != null;
        }

        private void CreateTween()
        {
            tween = null;
            Transform t = transform;
            switch (animationType)
            {
                case DOTweenAnimationType.Move:
                    tween = new Tweener(t, () => t.position, v => t.position = v, endValueV3, duration, Tweener.Mode.Absolute);
                    break;
                case DOTweenAnimationType.LocalMove:
                    tween = new Tweener(t, () => t.localPosition, v => t.localPosition = v, endValueV3, duration, Tweener.Mode.Absolute);
                    break;
                case DOTweenAnimationType.Rotate:
                    tween = new Tweener(t, () => t.eulerAngles, v => t.rotation = Quaternion.Euler(v), endValueV3, duration, Tweener.Mode.Rotation);
                    break;
                case DOTweenAnimationType.Scale:
                    tween = new Tweener(t, () => t.localScale, v => t.localScale = v, endValueV3, duration, Tweener.Mode.Absolute);
                    break;
                case DOTweenAnimationType.Fade:
                    Graphic graphic = GetComponent<Graphic>();
                    if (graphic == null)
                    {
                        Debug.Log("[DOTween] " + name + ": Fade needs a Graphic on the same GameObject");
                        return;
                    }
                    tween = new Tweener(graphic, () => new Vector3(graphic.color.a, 0f, 0f), v =>
                    {
                        Color c = graphic.color;
                        graphic.color = new Color(c.r, c.g, c.b, v.x);
                    }, new Vector3(endValueFloat, 0f, 0f), duration, Tweener.Mode.Absolute);
                    break;
                default:
                    return;
            }
            tween.id = id;
            tween.ease = easeType;
            tween.loops = loops == 0 ? 1 : loops;
            tween.loopType = loopType;
            tween.isRelative = isRelative;
            tween.isFrom = isFrom;
            tween.autoKill = false;
            tween.DoSetDelay(delay);
        }
    }
}
