/*
 * Base class for pooled strategy-game characters: it holds HP, team, time scale and references to
 * helper controllers, and turns state changes into events that UI and AI code subscribe to.
 * SetBlood clamps the new HP into 0..MaxBlood, can show floating text, and raises ChangeHPEvent
 * with the signed difference. Update records the last two frame positions so CurrentVelocity can
 * average movement over two frames. Kill raises DeadEvent at once and, one frame later, passes the
 * damage info to the AI only if HP is at zero. InitMovement collects and initializes the Movement
 * components below the character and creates the reusable event argument objects.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZendaRa.StrategyGameKit;
using UnityEngine;
using ZendaRa;

namespace ZendaRa.StrategyGameKit
{
    public class BaseCharacter : PoolObject, IMob, IStrategy
    {
        public BaseAI AI;

        [SerializeField]
        protected float timeScale = 1;

        protected BaseInput input;
        protected float previousTimeScale;

        public BaseInput Input { get { return input; } }
        public float TimeScale
        {
            get { return timeScale; }
            set
            {
                // previousTimeScale is overwritten on every assignment, even an unchanged one; the
                // event fires only on a real change, and its args object comes from InitMovement,
                // so changing the scale before that throws.
                previousTimeScale = timeScale;
                timeScale = value;

                if (timeScale != previousTimeScale)
                {
                    timeScaleChangeEventArgs.previousTimeScale = previousTimeScale;
                    OnTimeScaleChanged(timeScaleChangeEventArgs);
                }
            }
        }
        public int InstanceId;
        public virtual int Blood { get { return blood; } }
        

        public virtual void SetBlood(int blood, bool showUI)
        {
            // Clamping happens before the UI delta is computed, so overheal shows only what was
            // gained; for example blood 90, MaxBlood 100 and a request of 130 clamp to 100 and the
            // text shows +10.
            if (blood > MaxBlood)
                blood = MaxBlood;

            if (blood < 0)
                blood = 0;

            // this.blood still holds the old value here, which is why the text is thrown before
            // the field is assigned.
            if (this.CharacterUIController != null && showUI)
                this.CharacterUIController.ThrowText(blood - this.blood);

            previousBlood = this.blood;
            this.blood = blood;

            // A call that changes nothing, such as setting 50 when already at 50, still raises
            // ChangeHPEvent with 0.
            OnHPChanged(blood - previousBlood);
        }

        public virtual int DefenceValue { get; set; }
        public virtual int AttackValue { get; set; }

        public virtual Vector3 BornPosition { get; set; }
        public virtual TeamType TeamType { get; set; }
        public virtual AnimationBridge AnimationBridge { get; set; }
        public virtual int MaxBlood { get; set; }
        public virtual List<Buff> BuffList { get; set; }

        public virtual CharacterHurtBox CharacterHurtBox { get; set; }

        public virtual RendererController RendererController { get; set; }

        public virtual ColliderController2D ColliderController2D { get; set; }

        public virtual CharacterUIController CharacterUIController { get; set; }

        public virtual PointController PointController { get; set; }

        Vector3 lastFramePosition;
        Vector3 lastlastFramePosition;

        [SerializeField]
        protected int facingDirection;
        protected int previousBlood;

        [SerializeField]
        protected int blood;

        protected HitEventArgs hitEventArgs;
        protected TimeScaleChangeEventArgs timeScaleChangeEventArgs;
        protected ChangeHPEventArgs changeHPEventArgs;




        public virtual Vector3 CurrentVelocity
        {
            get
            {
                // Half of the displacement over the last two frames, divided by the current
                // deltaTime; for example 0.2 units moved across two 0.02 s frames gives 0.2 / 2 /
                // 0.02 = 5 units per second.
                return (transform.position - lastlastFramePosition) / 2 / Time.deltaTime;
            }
        }

        public int FacingDirection
        {
            get
            {
                return facingDirection;
            }
        }

        /// <summary>
        /// 是目标角色层级关系系统当前进行的行为
        /// </summary>
        public Movement CurrentMovement { get; set; }
        /// <summary>
        /// 角色所有行为的集合
        /// </summary>
        public Movement[] movements { get; set; }
        public IdleMovement IdleMovement { get; set; }
        public GroundMovement GroundMovement { get; set; }
        public DamageMovement DamageMovement { get; set; }
        public DeathMovement DeathMovement { get; set; }
        public Attacks Attacks { get; set; }


        public event EventHandlerEx<int> ChangeHPEvent;
        public event EventHandlerEx AnimationTranslateEvent;
        public event EventHandlerEx SwitchFaceDireciton;
        public event EventHandlerEx<HitEventArgs> HitEvent;
        public event EventHandlerEx<DamageInfo, Vector2> DamagedEvent;
        public event EventHandlerEx DeadEvent;//GoDie前调用
        public event EventHandlerEx BornEvent;
        public event EventHandlerEx<TimeScaleChangeEventArgs> TimeScaleChangeEvent;
        public event EventHandlerEx PushEvent;
        public event EventHandlerEx FinishAttackEvent;

        //角色开始翻滚
        public event EventHandlerEx<AttackType, RollState, int, int> RollStartEvent;

        public CharacterData CharacterData{get;set;}

        public virtual void OnRollStart(AttackType attackType, RollState rollState, int currentRollIndex, int rollTotalCount)
        {
            if (RollStartEvent != null) 
                RollStartEvent(this, attackType, rollState, currentRollIndex, rollTotalCount);
        }
        public void OnHPChanged(int value)
        {
            // Subscribers receive the raw int; changeHPEventArgs is created in InitMovement, so HP
            // changes with subscribers attached must wait until it has run.
            if (ChangeHPEvent != null)
            {
                changeHPEventArgs.changeValue = value;
                ChangeHPEvent(this, value);
            }
        }
        public virtual void OnPush()
        {
            if (PushEvent != null)
                PushEvent(this);
        }
        public virtual void OnDamage(DamageInfo damageInfo, Vector2 HPChanged)
        {
            if (DamagedEvent != null)
                DamagedEvent(this, damageInfo, HPChanged);
        }

        public virtual void OnSwitchDirection()
        {
            if (SwitchFaceDireciton != null)
                SwitchFaceDireciton(this);
        }
        public virtual void OnAnimationTranslated()
        {
            if (AnimationTranslateEvent != null)
                AnimationTranslateEvent(this);
        }
        public virtual void OnHit(HitEventArgs hitEventArgs)
        {
            if (HitEvent != null)
                HitEvent(this, hitEventArgs);
        }
        public virtual void OnBorn()
        {
            if (BornEvent != null)
                BornEvent(this);
        }
        public virtual void OnTimeScaleChanged(TimeScaleChangeEventArgs timeScaleChangeEventArgs)
        {
            if (TimeScaleChangeEvent != null)
                TimeScaleChangeEvent(this, timeScaleChangeEventArgs);
        }

        public virtual void OnFinishAttack()
        {
            if (FinishAttackEvent != null)
                FinishAttackEvent(this);
        }

        protected virtual void Update()
        {
            // Skipping while paused or pooled freezes the stored positions, so the first
            // CurrentVelocity readings after resuming compare against positions from before the
            // pause.
            if (Time.timeScale == 0 || timeScale == 0) return;

            if (isPooled) return;
            lastlastFramePosition = lastFramePosition;
            lastFramePosition = transform.position;
        }

        public virtual void Init(TeamType teamType, CharacterData characterData)
        {

        }

        protected virtual void InitMovement()
        {
            // With no else between the checks, a component matching several of these types fills
            // each of those slots, and a later match of the same type replaces an earlier one.
            movements = GetComponentsInChildren<Movement>();
            for (int i = 0; i < movements.Length; i++)
            {
                if (movements[i] is Attacks)
                    Attacks = (Attacks)movements[i];
                if (movements[i] is DeathMovement)
                    DeathMovement = (DeathMovement)movements[i];
                if (movements[i] is GroundMovement)
                    GroundMovement = (GroundMovement)movements[i];
                if (movements[i] is DamageMovement)
                    DamageMovement = (DamageMovement)movements[i];
                if (movements[i] is IdleMovement)
                    IdleMovement = (IdleMovement)movements[i];

                // Init runs on every movement, including those that matched none of the named
                // slots.
                movements[i].Init(this);
            }

            hitEventArgs = new HitEventArgs();
            timeScaleChangeEventArgs = new TimeScaleChangeEventArgs();
            changeHPEventArgs = new ChangeHPEventArgs(0f);
        }

        public virtual void CalculateProperty()
        {
        }

        public virtual void SwitchDirection(int direction)
        {
        }

        DamageInfo info;
        public virtual void Kill(DamageInfo info=null)
        {
            // info is kept in a field because GoDie reads it a frame later; a second Kill before
            // then overwrites it.
            this.info = info;
            if (DeadEvent != null)
                DeadEvent(this);
            // Started by name so that StopKill can cancel it with StopCoroutine(string).
            StartCoroutine("GoDie");
        }

        IEnumerator GoDie()
        {
            // After one frame, HP is checked again following DeadEvent handlers and anything else
            // run this frame; if HP is above zero by then, or there is no AI, nothing happens.
            yield return null;
            if (blood <= 0 && AI != null)
            {
                AI.OnDead(info);
            }
        }

        public void StopKill()
        {
            StopCoroutine("GoDie");
        }

        public virtual void ReturnToPool()
        {
            // The isPooled check keeps a character that is already in the pool from being returned
            // a second time.
            if (!isPooled)
            {
                ResourceManager.Instance.ReturnObjectToPool(gameObject, false);
            }
        }

        /// <summary>
        /// 包含buff
        /// </summary>
        /// <param name="buffType"></param>
        /// <returns></returns>
        public bool ContainsBuff(BuffType buffType)
        {
            // A null or empty list means no buffs; otherwise the first entry with the matching
            // buffType returns true.
            if (BuffList == null || BuffList.Count == 0)
                return false;

            for (int i = 0; i < BuffList.Count; i++)
            {
                if (BuffList[i].buffData.buffType == buffType)
                    return true;
            }

            return false;
        }

        public virtual void Translate(float x, float y, bool ignoreEdge = false)
        {
            
        }

        public virtual void Translate(Vector2 vector2, bool ignoreEdge = false)
        {

        }

        public void PushCharacter(float distance, float time, int direction)
        {
            pushDistance = distance;
            // Signed speed per unit of TimeManager.FrameTime; for example distance 2, time 0.5 and
            // direction -1 give -4.
            pushSpeed = (direction * distance) / time;

            // Restarting by name replaces any push in progress; the new distance and speed are
            // already stored.
            StopCoroutine("DoPush");
            StartCoroutine("DoPush");
            OnPush();
        }

        float pushDistance;
        float pushSpeed;
        IEnumerator DoPush()
        {
            while (pushDistance > 0)
            {
                float delta = pushSpeed * TimeManager.FrameTime;
                // Each step is clamped to the distance left, so the total never exceeds the
                // requested distance; for example 2 units at -4 with 0.3 frames moves -1.2 and
                // then -0.8. Only x changes, and Translate is empty in this class, so nothing
                // moves unless a subclass overrides it.
                Translate(Mathf.Clamp(delta, -pushDistance, pushDistance), 0);
                pushDistance -= Mathf.Abs(delta);
                yield return 0;
            }
        }
    }
}
