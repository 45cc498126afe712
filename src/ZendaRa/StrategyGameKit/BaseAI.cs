using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// A character's AI. It is handed its character on Init; Reset runs when a pooled character comes back, OnDead
    /// when it dies.
    /// </summary>
    public class BaseAI : MonoBehaviour
    {
        protected BaseCharacter character;

        public virtual void Init(BaseCharacter character)
        {
            this.character = character;
        }

        public virtual void Reset()
        {
        }

        public virtual void OnDead(DamageInfo info)
        {
        }
    }
}
