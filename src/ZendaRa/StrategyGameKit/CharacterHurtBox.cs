/*
 * Base class for a character's hurtable part. It holds the owning character, fields for the
 * current hit, and the attack and buff tables for subclasses to fill and use. Init must run first,
 * since it stores the character and takes both tables from GameData.Instance. Both Damage
 * overloads do nothing here and are meant to be overridden. DealWithBuffIfExist applies each buff
 * id found in the buff table through BuffSystem.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class CharacterHurtBox : MonoBehaviour, IHurtable
    {
        protected BaseCharacter character;
        public virtual BaseCharacter Character => character;

        /// <summary>
        /// 受击部位名字
        /// </summary>
        public string hurtPosition;
        protected float damageValue;
        protected int pushDirection;
        /// <summary>
        /// 这次伤害施加者是谁
        /// </summary>
        protected BaseCharacter damageCauser;

        /// <summary>
        /// 受击时的中心，计算方向
        /// </summary>
        protected Vector3 damageBoxPosition;
        /// <summary>
        /// 角色中心
        /// </summary>
        protected Vector3 basePosition;
        /// <summary>
        /// 伤害信息
        /// </summary>
        protected DamageInfo damageInfo;

        /// <summary>
        /// 这次受击附带的Buff
        /// </summary>
        /// <value>The buff I ds.</value>
        protected string[] buffIds;
        protected bool rangeDamageBox;

        /// <summary>
        /// 角色攻击数据的字典
        /// </summary>
        protected Dictionary<string, AttackData> attackDataDictionary;
        /// <summary>
        /// 角色Buff数据的字典
        /// </summary>
        protected Dictionary<string, BuffData> buffDataDictionary;

        #region 生命周期方法

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="character">Character.</param>
        public virtual void Init(BaseCharacter character)
        {
            this.character = character;
            // DealWithBuffIfExist reads buffDataDictionary, so it needs Init to have run first.
            attackDataDictionary = GameData.Instance.attackDataDictionary;
            buffDataDictionary = GameData.Instance.buffDataDictionary;
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// 伤害，需要信息
        /// </summary>
        /// <param name="info">Info.</param>
        public virtual void Damage(DamageInfo info)
        {

        }

        /// <summary>
        /// 伤害,使用内部信息
        /// </summary>
        public virtual void Damage()
        {

        }

        /// <summary>
        /// 处理buff
        /// </summary>
        /// <param name="info">DamageInfo.</param>
        protected void DealWithBuffIfExist(DamageInfo info, bool overrideValue = false, float value = 0)
        {
            //获取这次受击造成的Buffid数组
            buffIds = new string[] { string.Empty };
            // buffIds is replaced on every call, so ids from an earlier hit are not kept. Ids with
            // no entry in buffDataDictionary are skipped.
            for (int i = 0; i < buffIds.Length; i++)
            {
                if (buffDataDictionary.ContainsKey(buffIds[i]))
                {
                    BuffData buffData = buffDataDictionary[buffIds[i]];
                    if (!overrideValue)
                    {
                        // The buff is added with the damage box's character first and this box's
                        // character second, so info.DamageBox must be non-null once an id matches.
                        BuffSystem.Instance.AddBuff(new BuffInfo(buffData), info.DamageBox.Character, character);
                    }
                    else
                    {
                        // With overrideValue true, the BuffInfo is built with value as its extra
                        // argument; otherwise value is ignored.
                        BuffSystem.Instance.AddBuff(new BuffInfo(buffData, value), info.DamageBox.Character, character);
                    }

                }
            }
        }

        #endregion


    }
}
