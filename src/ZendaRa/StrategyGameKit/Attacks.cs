/*
 * Attack module layered on Movement: it holds the normal attack and skill lists, counts down their
 * cooldowns in RunCD, reports ready entries through the CheckCD methods and raises AttackEvent. A
 * cooldown at or below zero counts as ready. DoAttack sets isAttacking and empties
 * ThisAttackDamagedCharacterList, which Init creates, so Init must come first; Reset and
 * FinishAttackWithoutResetCD clear the flag again. Most attack, roll and launch members are empty
 * virtual hooks here, and PushCharacterDelay pushes the owner after a wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ZendaRa.StrategyGameKit;
using ZendaRa;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 攻击模块，继承自Movement。
    /// </summary>
    public class Attacks : Movement
    {
        /// <summary>
        /// 可用的攻击总数量
        /// </summary>
        public int AttackCount;

        /// <summary>
        /// 当前是第几次攻击
        /// </summary>
        public int CurrentAttack;

        /// <summary>
        /// 当前的攻击类型
        /// </summary>
        public AttackType currentAttackType;

        /// <summary>
        /// 是否正在攻击
        /// </summary>
        protected bool isAttacking;

        /// <summary>
        /// 后摇的次数
        /// </summary>
        protected int postRollCount;

        /// <summary>
        /// 当前已经后摇的次数
        /// </summary>
        protected int currentPostRollCount;

        /// <summary>
        /// 前摇的次数
        /// </summary>
        protected int foreRollCount;

        /// <summary>
        /// 当前已经前摇的次数
        /// </summary>
        protected int currentForeRollCount;

        /// <summary>
        /// 普通攻击列表
        /// </summary>
        public List<Attack> NormalAttackList;

        /// <summary>
        /// 技能列表
        /// </summary>
        public List<Attack> SkillList;

        /// <summary>
        /// 攻击事件
        /// </summary>
        public event EventHandler<AttackEventArgs> AttackEvent;

        /// <summary>
        /// 当次攻击中所有被伤害过的人
        /// </summary>
        public List<BaseCharacter> ThisAttackDamagedCharacterList;

        /// <summary>
        /// 这个后摇的翻滚状态
        /// </summary>
        public RollState RollState;

        /// <summary>
        /// Allocated in Init; a second Init call replaces it.
        /// </summary>
        protected AttackReturnEventArgs AttackReturnEventArgs;

        /// <summary>
        /// 是否正在攻击
        /// </summary>
        public bool IsAttacking => isAttacking;

        /// <summary>
        /// 开始攻击时调用
        /// </summary>
        public virtual void Attack(BaseCharacter target, AttackType attackType, int attackIndex)
        {
        }

        public virtual void Attack(Vector3 targetPosition, AttackType attackType, int attackIndex)
        {
        }

        /// <summary>
        /// Clears only the attacking flag; cooldowns, roll counters and the damaged list keep their
        /// values.
        /// </summary>
        public override void Reset()
        {
            isAttacking = false;
        }

        public override void GainingControl()
        {
        }

        public override void LosingControl()
        {
        }

        /// <summary>
        /// Resets the attacking flag and allocates the damaged list and return args, then returns
        /// whatever Movement.Init returns.
        /// </summary>
        public override Movement Init(BaseCharacter character)
        {
            isAttacking = false;
            ThisAttackDamagedCharacterList = new List<BaseCharacter>();

            AttackReturnEventArgs = new AttackReturnEventArgs();

            return base.Init(character);
        }

        public override void DoMove()
        {
        }

        /// <summary>
        /// Write cursor shared by both CheckCD methods; after either call it equals that call's
        /// return value.
        /// </summary>
        int pointer;

        /// <summary>
        /// 检查当前技能是否可释放，同时返回可释放的技能，通过数组传值获得
        /// </summary>
        /// <param name="cdoverSkillIndex">小于5，例如新初始化一个[4] 数组，对于下面方法的接收，通过技能的index获得技能是否可释放</param>
        /// <returns>可释放的技能数，返回整数</returns>
        public int CheckCDOverSkill(ref int[] cdoverSkillIndex)
        {
            // Every slot is first set to -1, so slots past the returned count read as empty.
            // Example: four slots and skill cooldowns 0, 2, -0.1 give [0, 2, -1, -1] and a return
            // of 2. The array needs a slot for each ready skill, or the write throws
            // IndexOutOfRangeException.
            for (int i = 0; i < cdoverSkillIndex.Length; i++)
            {
                cdoverSkillIndex[i] = -1;
            }

            pointer = 0;
            for (int i = 0; i < SkillList.Count; i++)
            {
                if (SkillList[i].CurrentCD <= 0)
                {
                    cdoverSkillIndex[pointer] = i;
                    pointer++;
                }

            }

            return pointer;
        }

        /// <summary>
        /// 检查当前普通攻击是否可释放，同时返回可释放的普通攻击，通过数组传值获得
        /// </summary>
        /// <param name="cdoverNormalAttackIndex">小于5，例如新初始化一个[4] 数组，对于下面方法的接收，通过技能的index获得技能是否可释放</param>
        /// <returns>可释放的普通攻击数，返回整数</returns>
        public int CheckCDOverNormalAttack(ref int[] cdoverNormalAttackIndex)
        {
            // Same scheme as CheckCDOverSkill, applied to NormalAttackList; a ready cooldown is
            // zero or below.
            for (int i = 0; i < cdoverNormalAttackIndex.Length; i++)
            {
                cdoverNormalAttackIndex[i] = -1;
            }

            pointer = 0;
            for (int i = 0; i < NormalAttackList.Count; i++)
            {
                if (NormalAttackList[i].CurrentCD <= 0)
                {
                    cdoverNormalAttackIndex[pointer] = i;
                    pointer++;
                }

            }

            return pointer;
        }

        protected virtual void SendAttackEvent(object sender, AttackEventArgs e)
        {
            // Raises AttackEvent only when a handler is attached; handlers then run synchronously
            // in subscription order.
            if (AttackEvent != null)
            {
                AttackEvent(sender, e);
            }
        }

        public virtual void AddCD(float addTime)
        {
            // Only normal attacks are delayed; skill cooldowns are left as they are, and a
            // negative addTime shortens the normal ones instead.
            for (int i = 0; i < NormalAttackList.Count; i++)
            {
                NormalAttackList[i].CurrentCD += addTime;
            }
        }

        public virtual void StartOneForeRoll()
        {
        }

        public virtual void StartOnePostRoll()
        {
        }

        public virtual void FinishWholeAttack()
        {
            // Zeroes both roll counters before starting a post roll; isAttacking stays set here.
            currentForeRollCount = 0;
            currentPostRollCount = 0;
            StartOnePostRoll();
        }

        public virtual void FinishAttackWithoutResetCD()
        {
            // Clears only the attacking flag and leaves every cooldown unchanged.
            isAttacking = false;
        }

        protected virtual void DoAttack(AttackData attackData)
        {
            // Marks the attack active and empties the per-attack damaged list, so characters hit
            // in an earlier attack can be hit again; Init must have created the list.
            isAttacking = true;
            ThisAttackDamagedCharacterList.Clear();
        }

        public virtual void RunCD()
        {
            // Null lists and null entries are skipped.
            if (NormalAttackList != null)
            {
                for (int i = 0; i < NormalAttackList.Count; i++)
                {
                    if (NormalAttackList[i] == null)
                    {
                        continue;
                    }

                    // Counting runs only while the cooldown is zero or above, so it stops one
                    // frame past zero. Example: 0.01 minus a 0.016 step leaves -0.006, which then
                    // stays and counts as ready.
                    if (NormalAttackList[i].CurrentCD >= 0)
                    {
                        // Time.unscaledDeltaTime ignores Unity's global time scale; the
                        // character's own TimeScale paces the countdown instead, so 0.5 halves its
                        // speed and 0 freezes it.
                        NormalAttackList[i].CurrentCD -= Time.unscaledDeltaTime * character.TimeScale;
                    }
                }
            }

            if (SkillList != null)
            {
                for (int i = 0; i < SkillList.Count; i++)
                {
                    if (SkillList[i] == null)
                    {
                        continue;
                    }

                    if (SkillList[i].CurrentCD >= 0)
                    {
                        SkillList[i].CurrentCD -= Time.unscaledDeltaTime * character.TimeScale;
                    }
                }
            }
        }

        /// <summary>
        /// DamageBox2D.Remove calls this when a box whose orderInTeam x equals y is returned to the
        /// pool.
        /// </summary>
        public virtual void OnLastDamageBoxRemove()
        {
        }

        /// <summary>
        /// 发射飞行器
        /// </summary>
        /// <param name="segmentArray">飞行器配置段</param>
        protected virtual IEnumerator LaunchProjectile(string[] segmentArray, BaseCharacter target,
            Vector3 targetPosition, string attackDataId)
        {
            yield break;
        }

        /// <summary>
        /// 发射爆炸盒
        /// </summary>
        /// <param name="segmentArray">爆炸盒配置段</param>
        protected virtual IEnumerator LaunchDamageBox(string[] segmentArray, string attakDataId)
        {
            yield break;
        }

        protected virtual IEnumerator LaunchDamageBox(string[] segmentArray, Vector3 targetPosition, string attackDataId)
        {
            yield break;
        }

        protected virtual IEnumerator PushCharacterDelay(float time, float parentShift, float parentShiftTime)
        {
            // FacingDirection is read after the wait, so the push follows the way the character
            // faces then, not at the call.
            yield return Yielders.GetWaitForSeconds(time);

            character.PushCharacter(parentShift, parentShiftTime, character.FacingDirection);
        }
    }
}
