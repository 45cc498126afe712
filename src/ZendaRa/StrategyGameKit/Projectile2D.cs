/*
 * Pooled 2D projectile fired by a character. The TimeScale setter raises TimeScaleChangeEvent and
 * rescales the Rigidbody2D velocity, and LateUpdate accumulates scaled and unscaled flight time.
 * OnTriggerEnter2D is the hit path: a Ground-layer collider calls ReadyLaunchDamageBox and, unless
 * already pooled, recycles the projectile, while a character is hit at most once per targetHashSet
 * through OnHit and then also triggers ReadyLaunchDamageBox. RayOnTriggerEnter pushes raycast hits
 * through that handler one per frame, then calls Remove, which returns the object to the pool and
 * clears the hit collections.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 飞行器类
    /// </summary>
    public class Projectile2D : PoolObject
    {
        [HideInInspector] public string AttackDataId;
        /// <summary>
        /// 飞行器生命周期内，所有伤害过的角色InstanceID
        /// </summary>
        [Header("飞行器生命周期内，所有伤害过的角色InstanceID")]
        public List<int> TargetDamagedHashSet;

        [HideInInspector] public int CurrentPassCount;
        
        [HideInInspector] public BaseCharacter target;

        /// <summary>
        /// Scales both velocity and liveTime; assign it through TimeScale so the velocity is
        /// rescaled with it.
        /// </summary>
        protected float timeScale;

        /// <summary>
        /// 前一次的Timescale，自己设置自己
        /// </summary>
        protected float previousTimeScale;


        [HideInInspector] public int2 currentSegment;

        protected float duration;

        /// <summary>
        /// 攻击事件
        /// </summary>
        protected AttackEventArgs attackEventArgs;

        /// <summary>
        /// 碰撞过的对象
        /// </summary>
        [SerializeField] protected HashSet<int> targetHashSet;

        /// <summary>
        /// 技能的目标位置，如果选择的是技能的目标位置模式
        /// </summary>
        protected Vector3 targetPosition;

        /// <summary>
        /// 飞行器回收时间
        /// </summary>
        protected const float recycleDurationForParabola = 4f;

        /// <summary>
        /// 飞行器的刚体
        /// </summary>
        protected new Rigidbody2D rigidbody2D;

        /// <summary>
        /// 发射飞行器的角色
        /// </summary>
        protected BaseCharacter character;

        public Rigidbody2D Rigidbody2D => rigidbody2D;
        public BaseCharacter Character => character;

        /// <summary>
        /// 飞行器击中地面
        /// </summary>
        protected bool touchGround;

        /// <summary>
        /// 发射飞行器的角色的位置
        /// </summary>
        protected Vector3 characterPosition;

        protected const int MAX_HIT = 31;
        protected RaycastHit2D[] raycastHit2DArray;

        protected Vector2 collisionPosition;

        protected HitEventArgs hitEventArgs;

        /// <summary>
        /// 飞行器的出生时间，别用游戏内时间
        /// </summary>
        protected long bornTimeStamp;

        /// <summary>
        /// 限定是否已经执行过一次InitOnlyOnce方法
        /// </summary>
        protected bool hasInitOnce;

        /// <summary>
        /// Output range that ChangeSortingOrder maps a non-negative sortingFactor onto.
        /// </summary>
        protected int groundSortingOrderMax;
        protected int groundSortingOrderMin;
        protected bool hasSpecialEffect;
        /// <summary>
        /// PreDealSE reads DamageBoxEffectGameObject from here and does nothing when that object is
        /// null.
        /// </summary>
        protected DamageBoxInfo damageBoxInfo;

        /// <summary>
        /// 爆炸后地面类型的排序
        /// </summary>
        protected Collider2D groundCollider2D;

        /// <summary>
        /// 是否拥有拖尾渲染组件
        /// </summary>
        protected bool hasTrailRender;
        
        /// <summary>
        /// 飞行器自己的碰撞体
        /// </summary>
        protected Collider2D collider2D;

        /// <summary>
        /// Speed at TimeScale 1; OnTimeScaleChanged sets the actual speed to this times timeScale.
        /// </summary>
        protected float velocityMagnitude;

        /// <summary>
        /// Created lazily by CreateProjectile and shared by every instance.
        /// </summary>
        private static StringBuilder sb;


        /// <summary>
        /// Static scratch references shared by every projectile.
        /// </summary>
        private static GameObject projectileObject;
        private static Projectile2D projectile;


        /// <summary>
        /// 粒子特效的渲染序号
        /// </summary>
        private ParticleSystemRenderer[] particleSystemRenderer;

        private int[] particleSystemRendererInitSortingOrder;
        private SpriteRenderer[] spriteRenderer;

        /// <summary>
        /// Sprite特效的渲染序号
        /// </summary>
        private int[] spriteRendererInitSortingOrder;

        /// <summary>
        /// 最小渲染序号
        /// </summary>
        private int minSortingOrder;

        private BaseCharacter colliderCharacter;
        private Vector2 vec2;
        private Vector2 direction;
        private int hitCount;

        /// <summary>
        /// 之前安装距离排序的命中的Collider2D集合
        /// </summary>
        private List<RaycastHit2D> sortHitArray;

        /// <summary>
        /// 飞行途径命中的角色
        /// </summary>
        private HashSet<BaseCharacter> hitCharacter;

        /// <summary>
        /// 飞行途径命中的角色缓存
        /// </summary>
        private BaseCharacter hitCharacterCache;

        /// <summary>
        /// 实际飞行时间
        /// </summary>
        private float liveTime;

        /// <summary>
        /// 不受时间流逝影响的的真实飞行时间
        /// </summary>
        private float liveTimeIgnoreTimeScale;

        /// <summary>
        /// One args object reused for each TimeScale change; it must be non-null before the setter
        /// runs.
        /// </summary>
        private TimeScaleChangeEventArgs timeScaleChangeEventArgs;

        public float TimeScale
        {
            get { return timeScale; }
            set
            {
                // The old value is saved first so handlers get both. Example: going from 1 to 0.5
                // leaves previousTimeScale 1 in the args and TimeScale 0.5.
                previousTimeScale = timeScale;
                timeScale = value;
                timeScaleChangeEventArgs.previousTimeScale = previousTimeScale;
                OnTimeScaleChanged(timeScaleChangeEventArgs);
            }
        }

        public event EventHandlerEx<TimeScaleChangeEventArgs> TimeScaleChangeEvent;
        
        /// <summary>
        /// 飞行器技能的ID
        /// </summary>
        private string damageBoxId;

        /// <summary>
        /// 此次飞行器包含多少段爆炸盒？
        /// </summary>
        private int damageBoxArrayLength;

        /// <summary>
        /// Pairs a renderer with its sortingOrder at caching time, so ChangeSortingOrder always
        /// offsets from the original value and repeated calls do not stack.
        /// </summary>
        private class SpriteRendererConfig
        {
            public SpriteRenderer SpriteRenderer;
            public int InitSortingOrder;
        }

        /// <summary>
        /// Same pairing for particle renderers.
        /// </summary>
        private class ParticleSystemRendererConfig
        {
            public ParticleSystemRenderer ParticleSystemRenderer;
            public int InitSortingOrder;
        }

        private SpriteRendererConfig[] spriteRendererConfig;
        private ParticleSystemRendererConfig[] particleSystemRendererConfig;
        private string[] damageBoxArray;

        /// <summary>
        /// Resets every active Projectile2D found in the scene: clears its target and both hit
        /// collections but returns nothing to the pool; inactive pooled projectiles are not found.
        /// </summary>
        public static void Clear()
        {
            Projectile2D[] projectileArray = FindObjectsOfType<Projectile2D>();
            for (int i = 0; i < projectileArray.Length; i++)
            {
                projectileArray[i].target = null;
                projectileArray[i].targetHashSet.Clear();
                projectileArray[i].TargetDamagedHashSet.Clear();
            }
        }

        /// <summary>
        /// 飞行器只执行一次的初始化方法
        /// </summary>
        private void InitOnlyOnce()
        {
        }

        /// <summary>
        /// 飞行器初始化
        /// </summary>
        public virtual void Init(BaseCharacter parent, ProjectileInfo projectileInfo, EventHandler<AttackEventArgs> AttackEvent)
        {
        }

        /// <summary>
        /// 射线碰撞将多个碰撞过的碰撞体OnTriggerEnter
        /// </summary>
        /// <returns></returns>
        private IEnumerator RayOnTriggerEnter()
        {
            // Replays the distance-sorted hits one per frame, setting collisionPosition to each
            // hit point before calling the trigger handler, so overrides can read the contact
            // point.
            for (int i = 0; i < sortHitArray.Count; i++)
            {
                collisionPosition = sortHitArray[i].point;
                OnTriggerEnter2D(sortHitArray[i].collider);
                yield return null;
            }

            // With no hits it still waits one frame, so Remove never runs inside the
            // StartCoroutine call that began this coroutine.
            if (sortHitArray.Count == 0)
            {
                yield return null;
            }

            Remove();
        }

        /// <summary>
        /// 时间流逝变化
        /// </summary>
        /// <param name="timeScaleChangeEventArgs"></param>
        public virtual void OnTimeScaleChanged(TimeScaleChangeEventArgs timeScaleChangeEventArgs)
        {
            // Listeners run before the velocity is rescaled, so they still read the old velocity
            // from the rigidbody.
            if (TimeScaleChangeEvent != null)
            {
                TimeScaleChangeEvent(this, timeScaleChangeEventArgs);
            }

            // Keeps the direction and sets the speed to velocityMagnitude times timeScale.
            // Example: 10 × 0.5 gives 5. At timeScale 0 the velocity is too small to normalize, so
            // the direction of the last moving velocity is kept for when time resumes.
            if (rigidbody2D.velocity != Vector2.zero)
            {
                direction = rigidbody2D.velocity.normalized;
            }
            rigidbody2D.velocity = velocityMagnitude * direction * (timeScale + 0.000000001f);
        }

        /// <summary>
        /// 武器命中地面或击中角色，然后飞行器所有特效
        /// </summary>
        protected void HideAllParticle()
        {
            // Walks the children of child 0 of child 0 and deactivates them; the prefab must have
            // that nesting, or GetChild throws.
            for (int i = 0; i < transform.GetChild(0).GetChild(0).childCount; i++)
            {
                transform.GetChild(0).GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 显示飞行器所有特效
        /// </summary>
        protected void ShowAllParticle()
        {
            // Reactivates the same children that HideAllParticle turns off.
            for (int i = 0; i < transform.GetChild(0).GetChild(0).childCount; i++)
            {
                transform.GetChild(0).GetChild(0).GetChild(i).gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 碰撞执行委托
        /// </summary>
        protected virtual void OnTriggerEnter2D(Collider2D collider)
        {
            // Ground contact ends the flight: touchGround is set and ReadyLaunchDamageBox runs
            // with the collider; unless already pooled, the projectile is returned and
            // ClearHashSet is scheduled two frame-lengths of scaled time later.
            if (collider.gameObject.layer == Layer.Ground)
            {
                touchGround = true;
                ReadyLaunchDamageBox(collider);
                if (!isPooled)
                {
                    ResourceManager.Instance.ReturnObjectToPool(gameObject, true);
                    // Invoke finds ClearHashSet by name, so renaming that method breaks the call
                    // without a compile error.
                    Invoke("ClearHashSet", Time.deltaTime * 2f);
                }

                // Cleared on every ground contact, so a reused projectile can hit the same
                // characters again.
                targetHashSet.Clear();
                return;
            }

            // Colliders that resolve to no character are ignored.
            BaseCharacter otherCharacter = collider.GetCharacter();
            if (otherCharacter == null)
            {
                return;
            }

            int instanceId = collider.GetCharacter().InstanceId;
            // A character is hit at most once until targetHashSet is cleared, even when several of
            // its colliders enter.
            if (targetHashSet.Contains(instanceId))
            {
                return;
            }

            targetHashSet.Add(instanceId);
            // hitEventArgs is one shared object whose collider and projectile are overwritten on
            // each hit, so a handler that stores it sees later hits' values.
            hitEventArgs.Collider2D = collider;
            hitEventArgs.Projectile_Evo = this;
            otherCharacter.OnHit(hitEventArgs);

            // A character hit calls ReadyLaunchDamageBox but, unlike ground contact, does not
            // recycle the projectile.
            ReadyLaunchDamageBox(collider);
        }

        private void GetAllSpriteRendererAndParticleRenderer()
        {
            // GetComponentsInChildren with no argument includes this object and skips inactive
            // children, so renderers on inactive children are not cached.
            SpriteRenderer[] spriteRendererArray = GetComponentsInChildren<SpriteRenderer>();
            spriteRendererConfig = new SpriteRendererConfig[spriteRendererArray.Length];
            ParticleSystemRenderer[] particleSystemRendererArray = GetComponentsInChildren<ParticleSystemRenderer>();
            particleSystemRendererConfig = new ParticleSystemRendererConfig[particleSystemRendererArray.Length];
            for (int i = 0; i < spriteRendererConfig.Length; i++)
            {
                spriteRendererConfig[i] = new SpriteRendererConfig();
                spriteRendererConfig[i].SpriteRenderer = spriteRendererArray[i];
                spriteRendererConfig[i].InitSortingOrder = spriteRendererArray[i].sortingOrder;
            }

            for (int i = 0; i < particleSystemRendererConfig.Length; i++)
            {
                particleSystemRendererConfig[i] = new ParticleSystemRendererConfig();
                particleSystemRendererConfig[i].ParticleSystemRenderer = particleSystemRendererArray[i];
                particleSystemRendererConfig[i].InitSortingOrder = particleSystemRendererArray[i].sortingOrder;
            }
        }

        private void SetAllSpriteRendererAndParticleRendererSortingLayer()
        {
            // Only renderers cached by GetAllSpriteRendererAndParticleRenderer move to the
            // Character layer, so that method must run first.
            for (int i = 0; i < spriteRendererConfig.Length; i++)
            {
                spriteRendererConfig[i].SpriteRenderer.sortingLayerName = "Character";
            }

            for (int i = 0; i < particleSystemRendererConfig.Length; i++)
            {
                particleSystemRendererConfig[i].ParticleSystemRenderer.sortingLayerName = "Character";
            }
        }

        private void ChangeSortingOrder(BaseCharacter character, float sortingFactor)
        {
            int factor;
            // A negative sortingFactor draws just above the character, at its SortingOrder plus 1.
            // Otherwise the factor is mapped linearly onto groundSortingOrderMin to
            // groundSortingOrderMax and truncated. Example: min 100, max 200, factor 2.5 gives 100
            // + 1.6 / 3.2 × 100 = 150; factors outside 0.9 to 4.1 land outside that range.
            if (sortingFactor < 0)
            {
                factor = character.RendererController.SortingOrder + 1;
            }
            else
            {
                //0.9 ~ 4.1f
                factor = (int) (groundSortingOrderMin + (sortingFactor - 0.9f) / (4.1f - 0.9f) * (groundSortingOrderMax - groundSortingOrderMin));
            }

            // Each renderer gets its cached initial order plus factor, keeping their relative
            // order.
            for (int i = 0; i < spriteRendererConfig.Length; i++)
            {
                spriteRendererConfig[i].SpriteRenderer.sortingOrder = spriteRendererConfig[i].InitSortingOrder + factor;
            }

            for (int i = 0; i < particleSystemRendererConfig.Length; i++)
            {
                particleSystemRendererConfig[i].ParticleSystemRenderer.sortingOrder = particleSystemRendererConfig[i].InitSortingOrder + factor;
            }
        }

        /// <summary>
        /// 预处理特效层
        /// </summary>
        private void PreDealSE()
        {
            // Skips everything, leaving minSortingOrder at its previous value, when the damage box
            // has no effect object; damageBoxInfo itself must be set. Otherwise it records each
            // particle and sprite renderer's sortingOrder under that object and keeps the smallest
            // in minSortingOrder. Example: orders 5, 2 and 8 give 2; with no renderers it stays
            // int.MaxValue.
            if (damageBoxInfo.DamageBoxEffectGameObject != null)
            {
                particleSystemRenderer = damageBoxInfo.DamageBoxEffectGameObject.GetComponentsInChildren<ParticleSystemRenderer>();
                particleSystemRendererInitSortingOrder = new int[particleSystemRenderer.Length];
                var index = 0;
                foreach (var rendererItem in particleSystemRenderer)
                {
                    particleSystemRendererInitSortingOrder[index++] = rendererItem.sortingOrder;
                }

                spriteRenderer = damageBoxInfo.DamageBoxEffectGameObject.GetComponentsInChildren<SpriteRenderer>();
                spriteRendererInitSortingOrder = new int[spriteRenderer.Length];
                index = 0;
                foreach (var rendererItem in spriteRenderer)
                {
                    spriteRendererInitSortingOrder[index++] = rendererItem.sortingOrder;
                }

                minSortingOrder = int.MaxValue;
                for (int i = 0; i < particleSystemRendererInitSortingOrder.Length; i++)
                {
                    if (particleSystemRendererInitSortingOrder[i] < minSortingOrder)
                    {
                        minSortingOrder = particleSystemRendererInitSortingOrder[i];
                    }
                }

                for (int i = 0; i < spriteRendererInitSortingOrder.Length; i++)
                {
                    if (spriteRendererInitSortingOrder[i] < minSortingOrder)
                    {
                        minSortingOrder = spriteRendererInitSortingOrder[i];
                    }
                }
            }
        }

        /// <summary>
        /// 准备生成爆炸点
        /// </summary>
        protected virtual void ReadyLaunchDamageBox(Collider2D collider)
        {
        }

        private void LateUpdate()
        {
            // liveTime uses Time.deltaTime times the projectile's own timeScale, so it slows with
            // both; liveTimeIgnoreTimeScale uses unscaled time and advances even while the game is
            // paused.
            liveTime += Time.deltaTime * timeScale;
            liveTimeIgnoreTimeScale += Time.unscaledDeltaTime;
        }

        /// <summary>
        /// 飞行器移除
        /// </summary>
        public virtual void Remove()
        {
            if (!isPooled)
            {
                // Passes !hasTrailRender, so a projectile with a trail hands false to
                // ReturnObjectToPool.
                ResourceManager.Instance.ReturnObjectToPool(gameObject, !hasTrailRender);
            }

            // Hit collections are cleared and coroutines stopped whether or not the object was
            // returned, which also ends a running RayOnTriggerEnter.
            targetHashSet.Clear();
            TargetDamagedHashSet.Clear();
            StopAllCoroutines();
        }

        /// <summary>
        /// Called by name through Invoke in the ground branch; empties only TargetDamagedHashSet
        /// and leaves targetHashSet alone.
        /// </summary>
        private void ClearHashSet()
        {
            TargetDamagedHashSet.Clear();
        }

        /// <summary>
        /// 创建飞行器
        /// </summary>
        public static void CreateProjectile(BaseCharacter character, ProjectileInfo projectileInfo, EventHandler<AttackEventArgs> AttackEvent)
        {
            // Builds sb with the Prefab/Projectile/ prefix on the first call only; the static
            // builder is then shared by all later calls.
            if (sb == null)
            {
                sb = new StringBuilder();
                sb.Append("Prefab/Projectile/");
            }
            
        }

        public void PassDetect()
        {
        }
    }
}
