/*
 * Base dog character on top of BaseCharacter. The first Init wires up the child controllers once,
 * and every Init resets team, collider layers, health, buffs and sorting, so a reused dog starts
 * fresh. Each frame it ticks attack cooldowns, and on every tenth frame it recomputes render order
 * from world Y. Translate turns vertical motion that would leave the Y band into horizontal motion
 * and clamps the position through EdgeDetection. It raises attack events to subscribers and posts
 * CHARACTER_DEAD on Kill. It listens for STAGE_RESTART and SWITCH_PLAYER, whose handlers are empty
 * virtual methods here.
 */
using UnityEngine;
using System.Collections;
using ZendaRa.StrategyGameKit;
using ZendaRa;
using System.Collections.Generic;

/// <summary>
/// 一般狗
/// </summary>
public class Dog : BaseCharacter
{
    #region 属性字段

    public virtual bool IsDead { get; set; }     //是否死亡
    public virtual string AIID { get; set; }     //pro表里该狗的ai触发编号

    public float DodgeValue;                            //闪避值

    public virtual bool IgnoreBase { get; set; }            //是否无视被攻击后对移动打断
    
    public virtual Transform Skeleton { get; set; }            //实际动画表现的对象
    public virtual MeshRenderer[] SkeletonMeshRender { get; set; }      //组件

    public virtual Canvas Canvas { get; set; }              //UI容器，血条容器
    public virtual FollowRotator FollowRotator { get; set; }        //骨骼面向方向

    protected bool hasInitOnce;                         //只需要初始化一次的对象

    protected float YDistance_Total;                    //总的Y轴移动距离
    protected float YDistance_Mine;                     //人物
    protected float scaleDelta;                         //缩放值调整系数
    protected float currentScale;                  //该狗的缩放
    protected float localScale;                         //骨骼自己的缩放

    /// <summary>
    /// These are fixed buffers of four for RaycastNonAlloc, so ApplyMySideCollisions sees at most
    /// four hits per side and allocates nothing per call.
    /// </summary>
    protected RaycastHit2D[] leftRaycastHit2D = new RaycastHit2D[4];
    protected RaycastHit2D[] rightRaycastHit2D = new RaycastHit2D[4];
    protected int leftHitCount;
    protected int rightHitCount;

    public float BlastUp_baseY;                         //吹飞前的Y轴数值

    /// <summary>
    /// These are filled from PointConfig on each EdgeDetection call, not at Init.
    /// </summary>
    protected float edge_leftX;                           //边界-X轴
    protected float edge_rightX;                           //边界-X轴
    protected float edge_topY;                           //边界-Y轴
    protected float edge_bottomY;                           //边界-Y轴
    protected float groundYMax;
    protected float groundYMin;
    protected float skyYMax;
    protected float skyYMin;
    /// <summary>
    /// These are copied from CharacterLoader on every Init.
    /// </summary>
    protected int GroundSortingOrderMax;
    protected int GroundSortingOrderMin;
    protected int SkySortingOrderMax;
    protected int SkySortingOrderMin;
    protected float calculatedOrder;

    public bool JustBorn { get; set; }                      //刚生成还没有进入场景

    public List<string> SkillList;                               //识别技能类型


    protected bool gameOver;                                    //结束

    protected DogSkin DogSkin;

    #endregion


    #region 事件

    public event EventHandlerEx<int> WillAttackEvent;      //攻击通知事件，没有伤害，不构成判定传入值为技能ID
    public event EventHandlerEx AttackDamageFrameEvent; //攻击真正构成判定瞬间
    public event EventHandlerEx<int> AttackDamageEvent;    //被中转开始事件

    /// <summary>
    /// Each raiser returns without doing anything when no handler is subscribed; otherwise it
    /// passes this dog as the sender.
    /// </summary>
    public void OnWillAttackEvent(int instanceId)
    {
        if (WillAttackEvent == null) return;
        WillAttackEvent(this, instanceId);
    }

    public void OnAttackDamageFrameEvent()
    {
        if (AttackDamageFrameEvent == null) return;
        AttackDamageFrameEvent(this);
    }

    public void OnAttackDamageEvent(int damage)
    {
        if (AttackDamageEvent == null) return;
        AttackDamageEvent(this, damage);
    }

    #endregion

    #region 方法函数
    /// <summary>
    /// 添加事件监听
    /// </summary>
    public virtual void OnEnable()
    {
        // This is paired with RemoveListener in OnDisable, so the restart handler stays registered
        // only while the dog is enabled.
        XJEventManager.Instance.AddListener("STAGE_RESTART", OnStageRestart);
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    public virtual void OnDisable()
    {
        XJEventManager.Instance.RemoveListener("STAGE_RESTART", OnStageRestart);
        Messenger.RemoveListener<int>("SWITCH_PLAYER", OnSwitchPlayer);
    }

    /// <summary>
    /// 延迟添加事件监听
    /// </summary>
    protected virtual IEnumerator AddListener()
    {
        // It waits until both the data singleton and its eventKeyList exist before registering the
        // restart listener; this happens only if a caller starts the coroutine.
        yield return new WaitUntil(() => ZendaRaData.Instance != null);
        yield return new WaitUntil(() => ZendaRaData.Instance.eventKeyList != null);
        XJEventManager.Instance.AddListener("STAGE_RESTART", OnStageRestart);
    }

    /// <summary>
    /// 初始化，只需要执行一次的流程
    /// </summary>
    protected virtual void InitOnlyOnce()
    {
        //UI根组件
        Canvas = transform.Find("Canvas").GetComponent<Canvas>();

        //骨骼组件
        Skeleton = transform.Find("Animator");


        // The dog needs child objects named Canvas, Animator, Collider and Point; Find returns
        // null for a missing child, and the chained GetComponent then throws.
        SkeletonMeshRender = Skeleton.GetComponentsInChildren<MeshRenderer>();

        foreach (MeshRenderer t in SkeletonMeshRender)
        {
            t.sortingLayerName = "Character";
        }
        // The list starts empty with room for three entries; Init does not clear it.
        SkillList = new List<string>(3);

        CharacterHurtBox = transform.Find("Collider").GetComponentInChildren<CharacterHurtBox>();

        FollowRotator = GetComponentInChildren<FollowRotator>();

        input = GetComponent<BaseInput>();

        // It looks on this object first, then on children.
        AI = GetComponent<BaseAI>();
        if (AI == null)
        {
            AI = GetComponentInChildren<BaseAI>();
        }
        if (FollowRotator != null)
        {
            FollowRotator.Init();
        }

        BuffList = new List<Buff>();

        RendererController = transform.Find("Animator").GetComponent<RendererController>();
        if (RendererController != null)
        {
            RendererController.Init(this);
        }
        ColliderController2D = transform.Find("Collider").GetComponent<ColliderController2D>();
        if (ColliderController2D != null)
        {
            ColliderController2D.Init(this);
            
        }
        CharacterUIController = transform.Find("Canvas").GetComponent<CharacterUIController>();
        if (CharacterUIController != null)
        {
            CharacterUIController.Init(this);
        }

        PointController = transform.Find("Point").GetComponent<PointController>();
        if (PointController != null)
        {
            PointController.Init(this);
        }

        // InitMovement runs before AI.Init, and AI.Init comes last so it receives a dog whose
        // controllers are all initialized.
        InitMovement();

        if (AI != null)
        {
            AI.Init(this);
        }
    }
	
    public override void Init(TeamType teamType, CharacterData characterData)
    {
        TeamType = teamType;
        CharacterData = characterData;

        JustBorn = true;
        IsDead = false;
        // AI is looked up in InitOnlyOnce, so on a first Init this reset runs only if AI was
        // already assigned.
        if (AI != null)
        {
            AI.Reset();
        }
        // The first call wires up components. Later calls, for a reused dog, restore timeScale to
        // 1, cancel a pending ReturnToPool invoke and reset every movement. After either branch,
        // facing is read from the renderer's x scale: positive means -1.
        if (hasInitOnce == false)
        {
            InitOnlyOnce();
        }
        else
        {
            timeScale = 1;
            CancelInvoke("ReturnToPool");
            for (int i = 0; i < movements.Length; i++)
            {
                movements[i].Reset();
            }
        }
        //设置朝向属性
        facingDirection = RendererController.transform.localScale.x > 0 ? -1 : 1;

        #region 设置地面和天空范围

        GroundSortingOrderMax = CharacterLoader.Instance.GroundSortingOrderMax;
        GroundSortingOrderMin = CharacterLoader.Instance.GroundSortingOrderMin;
        SkySortingOrderMax = CharacterLoader.Instance.SkySortingOrderMax;
        SkySortingOrderMin = CharacterLoader.Instance.SkySortingOrderMin;

        #endregion

        // From here on, RendererController, CharacterUIController and PointController are
        // dereferenced without null checks, so the prefab must provide all three.
        CharacterUIController.EnableHpBar(true);

        if (CharacterHurtBox != null)
        {
            CharacterHurtBox.Init(this);
        }

        if (ColliderController2D != null)
        {
            // Enemies go on the Enemy layer and are turned to face -1; every other team goes on
            // Player.
            if (teamType == TeamType.Enemy)
            {
                ColliderController2D.SetAllLayerMask(LayerMask.NameToLayer("Enemy"));
                SwitchDirection(-1);
            }
            else
            {
                ColliderController2D.SetAllLayerMask(LayerMask.NameToLayer("Player"));
            }
            // This runs after the team assignment, so colliders tagged TouchBox end up on the
            // TouchBox layer instead of the team layer.
            foreach (var colliderToken in ColliderController2D.ColliderBoxDictionary.Keys)
            {
                if (ColliderController2D.ColliderBoxDictionary[colliderToken].gameObject.CompareTag("TouchBox"))
                {
                    ColliderController2D.SetLayerMask(colliderToken, LayerMask.NameToLayer("TouchBox"));
                }
            }
            ColliderController2D.ColliderEnabled = true;
        }

        RendererController.SortingLayerName = "Character";
        // Health is refilled to MaxBlood, and previousBlood is synced to the new value.
        SetBlood(MaxBlood, false);
        previousBlood = blood;

        // Buffs from a previous life are cleared before the renderer, UI and points are reset.
        BuffSystem.Instance.ForceRemoveAllBuff(this);
        RendererController.Reset();
        CharacterUIController.Reset();
        PointController.Reset();

        DogSkin = GetComponentInChildren<DogSkin>();

        // Sorting is set right away, because Update refreshes it only every tenth frame.
        ChangeSortingOrder();

        // Added on every Init and removed in OnDisable, so a pooled or destroyed dog lets it go.
        Messenger.AddListener<int>("SWITCH_PLAYER", OnSwitchPlayer);
        gameOver = false;
        // This marks the wiring as done, so later Inits take the reuse branch.
        hasInitOnce = true;
    }

    /// <summary>
    /// Empty hook for subclasses; it is subscribed to SWITCH_PLAYER in Init and unsubscribed in
    /// OnDisable.
    /// </summary>
    protected virtual void OnSwitchPlayer(int index)
    {
        
    }


    protected override void InitMovement()
    {
        base.InitMovement();
    }

    /// <summary>
    /// 计算狗的各种属性
    /// </summary>
    public override void CalculateProperty()
    {
        // Float stats are truncated to int: HpValue 99.9 gives MaxBlood 99, and current blood is
        // refilled to that value.
        MaxBlood = (int)CharacterData.HpValue;
        blood = MaxBlood;

        AttackValue = (int)CharacterData.AttackValue;
        DefenceValue = (int)CharacterData.DefenceValue;

    }

    protected override void Update()
    {
        base.Update();

        //CD计时
        if (Attacks != null)
        {
            // Cooldowns tick every frame while Attacks is set.
            Attacks.RunCD();
        }
        //6fps
        if (InstanceId % 10 == Time.frameCount % 10)
        {
            // This runs on one frame in ten, chosen by InstanceId: an id of 23 refreshes on frames
            // 3, 13, 23 and so on, which spreads dogs across frames.
            ChangeSortingOrder();
        }
    }

    public override void Translate(float x, float y, bool ignoreEdge = false)
    {   

        // Above the top of the Y band, upward motion becomes horizontal motion of the same length
        // along the facing direction; below the bottom, downward motion does the same. For
        // example, x 0.3 and y 0.4 facing -1 above the top gives x -0.5 and y 0, so the original
        // sign of x is dropped.
        if ( transform.position.y > FightSceneManager.Instance.PointConfig.MoveRangeY_Max)
        {
            if (y > 0)
            {
                x = Mathf.Sqrt(x * x + y * y) * facingDirection;
                y = 0;
            }

        }
        else if (transform.position.y < FightSceneManager.Instance.PointConfig.MoveRangeY_Min)
        {
            if (y< 0)
            {
                x = Mathf.Sqrt(x * x + y * y) * facingDirection;
                y = 0;
            }

        }
        // Both components are scaled by timeScale before the move.
        transform.Translate(x * timeScale, y * timeScale, 0);

        // EdgeDetection then clamps the result to the move range unless ignoreEdge is true.
        if (!ignoreEdge)
        {
            EdgeDetection();
        }
    }

    /// <summary>
    /// Casts 0.5-unit rays left and right from 0.5 above the pivot and logs any hit whose character
    /// is not this dog; it moves nothing, and both hit counts are zeroed at the end.
    /// </summary>
    public virtual void ApplyMySideCollisions()
    {
        //检测左侧拖拽
        leftHitCount = Physics2D.RaycastNonAlloc(new Vector2(transform.position.x, transform.position.y + 0.5f), Vector2.left, leftRaycastHit2D, 0.5f);
        rightHitCount = Physics2D.RaycastNonAlloc(new Vector2(transform.position.x, transform.position.y + 0.5f), Vector2.right, rightRaycastHit2D, 0.5f);

        for (int i = 0; i < leftHitCount; ++i)
        {
            if (leftRaycastHit2D[i].GetCharacter() != null && leftRaycastHit2D[i].GetCharacter() != this)
            {
                Debugx.Log("发现左侧有人挡着");
            }
        }
        for (int i = 0; i < rightHitCount; ++i)
        {
            if (rightRaycastHit2D[i].GetCharacter() != null && rightRaycastHit2D[i].GetCharacter() != this)
            {
                Debugx.Log("发现右侧有人挡着");
            }
        }
        leftHitCount = 0;
        rightHitCount = 0;
        //结束拖拽检测
    }

    public override void SwitchDirection(int direction)
    {
        base.SwitchDirection(direction);
        // This compares against FacingDirection after the base call. On a change, the skeleton's x
        // scale is negated relative to its current value, so its sign must match the old facing,
        // while the point anchor's x scale is set outright to 1 or -1.
        if (FacingDirection != direction)
        {
            facingDirection = direction;
            Skeleton.localScale = new Vector3(Skeleton.localScale.x * -1, Skeleton.localScale.y, 1);
            
            PointController.transform.localScale = new Vector3(direction > 0 ? 1 : -1, 1, 1);
            OnSwitchDirection();
        }
    }

    protected virtual void ChangeScale()
    {
        // Scale shrinks linearly with height above MoveRangeY_Min: with YDistance_Total 4 and
        // scaleDelta 0.2, a dog 2 units up gets 1 - 0.4/4 = 0.9.
        YDistance_Mine = transform.position.y - FightSceneManager.Instance.PointConfig.MoveRangeY_Min;

        currentScale = 1 - ((YDistance_Mine * scaleDelta) / YDistance_Total);
        // The x component is negative when facing -1; any other facing value leaves the skeleton
        // scale unchanged.
        if (FacingDirection == -1)
        {
            Skeleton.localScale = new Vector3(-currentScale, currentScale, currentScale);
        }
        if (FacingDirection == 1)
        {
            Skeleton.localScale = new Vector3(currentScale, currentScale, currentScale);
        }


        //记录骨骼缩放
        localScale = Skeleton.localScale.y;
    }
    /// <summary>
    /// 排序
    /// </summary>
    protected virtual void ChangeSortingOrder()
    {
        // This truncates -y*10 to an int, then multiplies by 100: y 1.23 gives -12 and order
        // -1200, and y -0.57 gives 5 and order 500. Lower dogs draw on top, in steps of 100 per
        // 0.1 world units, with truncation toward zero.
        RendererController.SortingOrder = (int)((int)(-base.transform.position.y * 10) * 1.00f / 10.00f * 1000);
    }

    /// <summary>
    /// 开始吹飞
    /// </summary>
    public virtual void StartBlastUp()
    {
        // The Y at launch is recorded in the public BlastUp_baseY.
        BlastUp_baseY = transform.position.y;
    }

    /// <summary>
    /// 完成吹飞
    /// </summary>
    public virtual void FinishBlastUp()
    {
        // Finishing only switches back to IdleMovement; the position stays where the blast ended.
        CurrentMovement = IdleMovement;
    }

    /// <summary>
    /// 地图边界&死亡区域
    /// </summary>
    public virtual void EdgeDetection()
    {
        // Bounds are re-read from PointConfig on each call, so changes to the scene's range apply
        // at once.
        edge_leftX = FightSceneManager.Instance.PointConfig.MoveRangeX_Min;
        edge_rightX = FightSceneManager.Instance.PointConfig.MoveRangeX_Max;
        edge_topY = FightSceneManager.Instance.PointConfig.MoveRangeY_Max;
        edge_bottomY = FightSceneManager.Instance.PointConfig.MoveRangeY_Min;

        //限制在边界内
        if (this.transform.position.x < edge_leftX)
        {
            // Each axis is clamped on its own, and every correction also sets z to 0.
            this.transform.position = new Vector3(edge_leftX, this.transform.position.y, 0);
        }
        if (this.transform.position.x > edge_rightX)
        {
            this.transform.position = new Vector3(edge_rightX, this.transform.position.y, 0);
        }

        if (this.transform.position.y > edge_topY)
        {
            this.transform.position = new Vector3(this.transform.position.x, edge_topY, 0);
        }
        if (this.transform.position.y < edge_bottomY)
        {
            this.transform.position = new Vector3(this.transform.position.x, edge_bottomY, 0);
        }
    }

    public override void Kill(DamageInfo info = null)
    {
        // IsDead is set after the base kill logic runs and before listeners receive
        // CHARACTER_DEAD.
        base.Kill(info);
        IsDead = true;

        //通知对象死亡事件
        XJEventManager.Instance.PostNotification("CHARACTER_DEAD", this, new DeathEventArgs(this, TeamType));

        // Only enemy deaths in Endless mode increment DataInterface's EndlessTotalFuck counter.
        if (DataInterface.Instance.CurrentGameMode == GameMode.Endless && TeamType == TeamType.Enemy)
        {
            DataInterface.Instance.EndlessTotalFuck++;
        }
    }
    protected virtual void OnKill()
    {
        Debug.Log("杀了一盒");
    }

    /// <summary>
    /// Empty hook for subclasses; it is registered in OnEnable and removed in OnDisable.
    /// </summary>
    protected virtual void OnStageRestart(object sender, System.EventArgs e)
    {

    }

#endregion
}
