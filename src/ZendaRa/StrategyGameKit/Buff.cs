/*
 * MonoBehaviour base for buffs placed on a target character. Init stores the data and both
 * characters and adds the buff to the target's BuffList once; Update and LateUpdate forward to
 * DoBuff and DoLateUpdate for subclasses. While enabled it listens for CHARACTER_DEAD and, when
 * its target dies, leaves the list and destroys itself; the Remove coroutine does the same after a
 * delay but first calls OnRemove.
 */
using ZendaRa;
using ZendaRa.StrategyGameKit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 离开战斗区域时要Destroy(gameObject)
    /// </summary>
    public class Buff : MonoBehaviour
    {
        protected float intervalTimer;
        public BuffData buffData;

        protected BaseCharacter character_goal;
        protected BaseCharacter character_causer; 

        protected virtual void OnEnable()
        {
            // Listening only while enabled means a disabled buff ignores deaths, including its own
            // target's.
            Singleton<XJEventManager>.Instance.AddListener("CHARACTER_DEAD", OnCharacterDead);
        }

        protected virtual void OnDisable()
        {
            Singleton<XJEventManager>.Instance.RemoveListener("CHARACTER_DEAD", OnCharacterDead);
        }

        public virtual void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
        {
            this.buffData = buffInfo.BuffData;
            this.character_causer = character_causer;
            this.character_goal = character_goal;

            // The Contains check keeps a repeated Init from adding the buff to BuffList twice.
            if (!character_goal.BuffList.Contains(this))
            {
                character_goal.BuffList.Add(this);
            }
        }

        void Update()
        {
            DoBuff();
        }

        void LateUpdate()
        {
            DoLateUpdate();
        }

        /// <summary>
        /// duration秒后移除
        /// </summary>
        private IEnumerator Remove(float duration)
        {
            yield return Yielders.GetWaitForSeconds(duration);
            // OnRemove runs while the buff is still in BuffList, and only then is the entry
            // removed.
            OnRemove();
            character_goal.BuffList.Remove(this);
            // Destroy(this) removes only this component; its GameObject remains.
            Destroy(this);
        }

        /// <summary>
        /// 覆盖Buff时
        /// </summary>
        public virtual void OnOverlayAdd()
        {
        }

        /// <summary>
        /// 当覆盖Buff失效时，恢复为
        /// </summary>
        public virtual void OnOverlayRemove()
        {
        }

        /// <summary>
        /// 需要每帧Update的逻辑
        /// </summary>
        protected virtual void DoBuff()
        {
        }

        /// <summary>
        /// 需要每帧LateUpdate的逻辑
        /// </summary>
        protected virtual void DoLateUpdate()
        {
        }

        /// <summary>
        /// 移除的逻辑
        /// </summary>
        public virtual void OnRemove()
        {
        }

        protected virtual void OnCharacterDead(object sender, EventArgs e)
        {
            // Death skips OnRemove, unlike the timed Remove path.
            if (character_goal == (BaseCharacter) sender)
            {
                character_goal.BuffList.Remove(this);
                Destroy(this);
            }
        }

        public void DestroySelf()
        {
            Destroy(this);
        }
    }
}
