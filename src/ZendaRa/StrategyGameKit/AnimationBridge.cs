using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Sits beside the character's Animator: exposes it to the character, and hands the attack clips' damage frame
    /// event on to the dog.
    /// </summary>
    public class AnimationBridge : MonoBehaviour
    {
        public Animator animator;

        void Awake()
        {
            animator = GetComponent<Animator>();
            GetComponentInParent<BaseCharacter>().AnimationBridge = this;
        }

        /// <summary>
        /// The attack clips' event at the frame where the hit lands.
        /// </summary>
        public void AttackDamageFrame()
        {
            GetComponentInParent<Dog>().OnAttackDamageFrameEvent();
        }
    }
}
