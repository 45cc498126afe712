/*
 * Pooled damage box that belongs to a character and may be tied to a projectile. A static
 * constructor seeds the shared StringBuilder with the Prefab/DamageBox/ prefix, and the static
 * Clear empties the hit set of every active box. The Remove coroutine waits duration, returns the
 * object to the pool unless it is already pooled, notifies the owner's Attacks when this was the
 * last box of its team, and clears the hit set. OnDamage raises DamageEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ZendaRa.StrategyGameKit;
using ZendaRa;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 爆炸盒
    /// </summary>
    public class DamageBox2D : PoolObject
    {
        [Header("技能ID")]
        public string AttackDataId;
        [SerializeField][Header("对应的飞行器")] protected Projectile2D parentProjectile;
        public BaseCharacter Character => character;
        [SerializeField][Header("爆炸盒的主人")] protected BaseCharacter character;

        /// <summary>
        /// 爆炸盒生命周期内，命中的角色hash表
        /// </summary>
        protected HashSet<int> targetHashSet;
        protected RaycastHit2D[] raycastHit2DArray;

        /// <summary>
        /// 爆炸盒碰到的角色命中盒
        /// </summary>
        protected CharacterHurtBox[] targetCharacterHurtBoxArray;

        /// <summary>
        /// Seconds that Remove waits before recycling the box.
        /// </summary>
        protected float duration;

        /// <summary>
        /// 命中事件
        /// </summary>
        public event EventHandler<DamageInfoEventArgs> DamageEvent;

        /// <summary>
        /// Runs once before the type is first used, so sb holds the prefix before any instance
        /// needs it.
        /// </summary>
        static DamageBox2D()
        {
            sb = new StringBuilder();
            sb.Append("Prefab/DamageBox/");
        }

        /// <summary>
        /// FindObjectsOfType returns only active objects, so inactive pooled boxes keep their hit
        /// sets.
        /// </summary>
        public static void Clear()
        {
            DamageBox2D[] damageBoxArray = FindObjectsOfType<DamageBox2D>();
            for (int i = 0; i < damageBoxArray.Length; i++)
            {
                damageBoxArray[i].targetHashSet.Clear();
            }
        }

        const int MAX_HIT = 31;
        /// <summary>
        /// These static scratch fields are shared by every damage box instance.
        /// </summary>
        private static GameObject damageBoxObject;
        private static StringBuilder sb;
        private static Vector3 particlePosition;
        private static GameObject go;
        private static DamageBox2D damageBox;
        private ParticleSystemRenderer[] particleSystemRenderer;

        /// <summary>
        /// 粒子特效的渲染序号
        /// </summary>
        private int[] particleSystemRendererInitSortingOrder;
        private SpriteRenderer[] spriteRenderer;

        /// <summary>
        /// Sprite特效的渲染序号
        /// </summary>
        private int[] spriteRendererInitSortingOrder;
        private DamageInfoEventArgs damageInfoEventArgs;

        /// <summary>
        /// 最小渲染序号
        /// </summary>
        private int minSortingOrder;
        private int layerMask;

        /// <summary>
        /// 命中的感应区
        /// </summary>
        private string[] hurtPosition;

        /// <summary>
        /// 是否已经初始化
        /// </summary>
        private bool hasInit;
        private float groundSortingOrderMax;
        private float groundSortingOrderMin;
        private CharacterHurtBox temp;
        /// <summary>
        /// Remove reads orderInTeam from here, so it must be set before that coroutine finishes.
        /// </summary>
        private DamageBoxInfo damageBoxInfo;
        private int instanceId;
        private int hurBoxSize;
        private CharacterHurtBox hurtBox;
        private DamageInfo damageInfo;
        private BaseCharacter hurtcharacter;
        private float neareastDist;
        private float basePositionX;
        private int overlapSize;
        private float overlapGap;
        private int topIndex;
        private float dist;
        private int topSortingLayerId;
        private int sid;

        private HitEventArgs hitEventArgs;
        public virtual void InitOnlyOnce()
        {
        }

        /// <summary>
        /// 爆炸盒初始化
        /// </summary>
        public virtual void Init(BaseCharacter parent, DamageBoxInfo damageBoxInfo)
        {
        }

        /// <summary>
        /// 爆炸盒移除
        /// </summary>
        private IEnumerator Remove()
        {
            yield return Yielders.GetWaitForSeconds(duration);
            // A box already pooled by another route skips both the pool return and the last-box
            // notification and only logs.
            if (!isPooled)
            {
                // Example: orderInTeam (3, 3) notifies the owner's Attacks, while (2, 3) does not.
                if (damageBoxInfo.orderInTeam.x == damageBoxInfo.orderInTeam.y)
                {
                    //通知最后一个爆炸盒删除了
                    character.Attacks.OnLastDamageBoxRemove();
                }
                ResourceManager.Instance.ReturnObjectToPool(gameObject, true);
            }
            else
            {
                Debugx.Log("爆炸盒还有其他回收路径,没有通知技能爆炸盒已经回收, AttackOver没有响应");
            }
            // Runs on both branches, so a reused box starts with no remembered hits.
            targetHashSet.Clear();
        }

        /// <summary>
        /// 爆炸盒的特效渲染层
        /// </summary>
        private void SetParticleSortingOrder(float sortingFactor)
        {
        }

        /// <summary>
        /// 每帧更新角色的特效渲染层
        /// </summary>
        private void Update()
        {
        }

        /// <summary>
        /// 创建爆炸盒特效
        /// </summary>
        public virtual void CreateDamageBoxEffect(BaseCharacter character, DamageBoxInfo damageBoxInfo)
        {
        }

        /// <summary>
        /// 创建爆炸盒
        /// </summary>
        public static void CreateDamageBox(BaseCharacter character, DamageBoxInfo damageBoxInfo)
        {
        }

        /// <summary>
        /// Raised with the hit character as sender and null EventArgs, so handlers read the target
        /// from sender.
        /// </summary>
        private void OnDamage(BaseCharacter character)
        {
            if (DamageEvent != null)
            {
                DamageEvent(character, null);
            }
        }
    }
}
