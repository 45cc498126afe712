/*
 * Looks up an animation clip's length in seconds by exact name in an Animator's runtime
 * controller. It returns 0 when the animator, the name or the controller is missing, when there
 * are no clips, or when no clip matches.
 */
using UnityEngine;
public static  class AnimatorExt
{
    public static float GetClipLength(this Animator animator, string clip)
    {
        if (null == animator || string.IsNullOrEmpty(clip)|| null == animator.runtimeAnimatorController)
        {
            return 0f;
        }

        RuntimeAnimatorController ac = animator.runtimeAnimatorController;
        AnimationClip[] tAnimationClips = ac.animationClips;
        if (tAnimationClips == null || tAnimationClips.Length <= 0)
        {
            return 0f;
        }
        AnimationClip tAnimationClip;
        for (int tCounter = 0, tLen = tAnimationClips.Length; tCounter < tLen; tCounter++)
        {
            tAnimationClip = ac.animationClips[tCounter];
            // The first clip with this exact name wins, so duplicate names resolve to the earliest
            // one in the array.
            if (null != tAnimationClip && tAnimationClip.name == clip)
            {
                return tAnimationClip.length;
            }
        }
        return 0f;
    }
}
