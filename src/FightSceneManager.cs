/*
 * Drives one fight scene. PointConfig holds spawn points and movement bounds set in the inspector.
 * FightSceneManager, a scene-wide singleton, builds the stage, advances turns and battle phases,
 * pays out rewards and reacts to character deaths. Start calls Init directly in the scene named
 * "FightScene". In any other scene it first creates the framework prefab and calls Init when the
 * load callback reports success. Init and Reset both load characters, place the background picked
 * by the stage's picture index, set up the fixed-point camera, UI and context, post
 * RESOURCES_LOAD_OVER, raise StageEnter and start the delayed game start. Turn and battle state
 * live on DataInterface.Instance, which this class shares with the loaders and characters.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Collections.Concurrent;
using DG.Tweening;
using ZendaRa;
using ZendaRa.StrategyGameKit;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 点位配置，用于指定战斗场景关键点位的数值
/// </summary>
[Serializable]
public class PointConfig
{
    //配置名称（方便记录）
    [Header("配置备注")]
    public string ConfigName;

    /// <summary>
    /// 友军出生点X
    /// </summary>
    [Header("友军出生点X")]
    public float TeammateBornPositionX;
    /// <summary>
    /// 敌军出生点X
    /// </summary>
    [Header("敌军出生点X")]
    public float EnemyBornPositionX;

    /// <summary>
    /// 主角位置
    /// </summary>
    [Header("主角位置")]
    public Vector3 MainPlayerPosition;

    /// <summary>
    /// 移动范围 X最小值
    /// </summary>
    [Header("移动范围 X最小值")]
    public float MoveRangeX_Min;
    /// <summary>
    /// 移动范围 X最大值
    /// </summary>
    [Header("移动范围 X最大值")]
    public float MoveRangeX_Max;
    /// <summary>
    /// 移动范围 Y最大值
    /// </summary>
    [Header("移动范围 Y最大值")]
    public float MoveRangeY_Max;
    /// <summary>
    /// 移动范围 Y最小值
    /// </summary>
    [Header("移动范围 Y最大值")]
    public float MoveRangeY_Min;
    /// <summary>
    /// 角色出生Y值起始偏移量
    /// </summary>
    [Header("角色出生Y值起始偏移量")]
    public float CharacterBornPositionY;

}

/// <summary>
/// 战斗场景管理器（可用于调整战斗场景数值）
/// </summary>
public class FightSceneManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. CharacterLoader_Normal reads PointConfig and GameEnd
    /// through it, so it is null before Awake and after the manager is destroyed.
    /// </summary>
    public static FightSceneManager Instance;

    /// <summary>
    /// Raised through OnStageEnter at the end of both Init and Reset, with this manager as sender
    /// and EventArgs.Empty.
    /// </summary>
    public event EventHandler<EventArgs> StageEnter;

    public bool ShowDebugLog;

    //角色出生点配置
    public PointConfig PointConfig;

    /// <summary>
    /// Cached by Init from the profile stored under key "0", the same entry that rewards and
    /// mission progress write to.
    /// </summary>
    private Profile profile;

    /// <summary>
    /// Background instance parented under BGRoot. Reset destroys it at once and instantiates the
    /// one for the new stage.
    /// </summary>
    public Transform CurrentBG;
    private Transform BGRoot;

    /// <summary>
    /// Counts deaths handled by OnCharacterDead; every 100th one forces a garbage collection.
    /// </summary>
    private int killCount = 0;
    float x;
    private Rect rect;

    /// <summary>
    /// true--结算，false--战斗中
    /// </summary>
    public bool GameEnd { get; set; }
    /// <summary>
    /// Registers the singleton and empties the resource pool before any Start runs, so Init begins
    /// with an empty pool.
    /// </summary>
    void Awake()
    {

        Instance = this;
        ResourceManager.Instance.ClearPool();

    }
    void Start()
    {


        // Only the scene named exactly "FightScene" initialises at once; every other scene waits
        // for the framework load callback.
        if (!SceneManager.GetActiveScene().name.Equals("FightScene"))
        {
            ZendaRaFramework.Create("Prefab/Framework").loadEvent = LoadEventSuccess;
           

        }
        else
        {
            Init(); 
        }

    }

    /// <summary>
    /// Only SUCCESS runs Init. NETWORK_TIMEOUT and any other value leave the scene uninitialised.
    /// </summary>
    private void LoadEventSuccess(LoadEvenetType type)
    {
        switch (type)
        {
            case LoadEvenetType.SUCCESS:
                Init();


                break;
            case LoadEvenetType.NETWORK_TIMEOUT:
                break;
           
        }
    }
    void OnEnable()
    {

    }
    void OnDisable()
    {

    }

    /// <summary>
    /// If StopMusic throws, the listener removal is skipped and the message is logged, but Instance
    /// is still cleared.
    /// </summary>
    void OnDestroy()
    {
        try
        {

            AudioManager.Instance.StopMusic();
            Singleton<XJEventManager>.Instance.RemoveListener("CHARACTER_DEAD", OnCharacterDead);

        }
        catch (Exception ex)
        {
            ZendaRa.Debugx.Log(ex.Message);
        }
        Instance = null;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {

        // Everything below reads GameData tables. Without them the method returns before
        // registering listeners or building anything.
        if (GameData.Instance == null)
        {
            Debugx.LogError("GameData.Instance == null");
            return;
        }
        GC.Collect();
        AudioManager.Instance.StopMusic();
        // Registered only here and removed in OnDestroy; Reset does not add it again.
        Singleton<XJEventManager>.Instance.AddListener("CHARACTER_DEAD", OnCharacterDead);

        try
        {
            // A failure to start the background music is only logged, so setup goes on.
            AudioManager.Instance.PlayMusic("fightbg");
        }
        catch (Exception ex)
        {
            Debugx.LogError(ex.Message);
        }



        profile = GameData.Instance.profileDictionary["0"];
        BGRoot = GameObject.FindWithTag("BGRoot").transform;
        CharacterLoader CTL = GetComponent<CharacterLoader>();
        // Normal mode loads the current stage. Endless mode loads with id "-1" and zeroes its
        // endless counter. Any other mode skips CTL.Init.
        if (DataInterface.Instance.CurrentGameMode == GameMode.Normal)
        {
            CTL.Init(DataInterface.Instance.CurrentStageId);


        }

        if (DataInterface.Instance.CurrentGameMode == GameMode.Endless)
        {
            CTL.Init("-1");
            DataInterface.Instance.EndlessTotalFuck = 0;

        }



        // The stage's picture field is parsed as an int and used as the BGPrefab index; a
        // non-numeric value throws FormatException and stops Init here.
        CurrentBG = Instantiate(DataInterface.Instance.BGPrefab[int.Parse(GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].picture)], BGRoot).transform;
        SceneInfomation.Apply();
        // The camera mode is switched before its fixed point is set further down, because
        // CameraMove_FixedPoint.Instance is used afterwards.
        CameraManager.Instance.SetMainCameraMove(typeof(CameraMove_FixedPoint));



        // 初始化UI管理器
        Singleton<UIManager>.Instance.Init();

        // Both branches push FightTestContext, but only in the scene named "FightSceneTest" is an
        // exception caught and logged.
        if (SceneManager.GetActiveScene().name.Equals("FightSceneTest"))
        {
            try
            {
                Singleton<ContextManager>.Instance.Push(new FightTestContext());
            }
            catch (Exception ex)
            {
                Debugx.LogError("FightView made a mistake:  " + ex.Message);
            }
        }
        else
        {
            Singleton<ContextManager>.Instance.Push(new FightTestContext());
        }


        CameraMove_FixedPoint.Instance.FixedPoint = new Vector3(0, 0, -10f);
        // Posted only after the background, camera, UI and context are in place.
        Singleton<XJEventManager>.Instance.PostNotification("RESOURCES_LOAD_OVER", this, EventArgs.Empty);

        OnStageEnter();

        // The first turn is handed out 1.9 s later by WaitForStart, not here.
        StartCoroutine(WaitForStart());

        // Battle rhythm is read from global data entry "9" each time a stage starts or resets.
        DataInterface.Instance.BattleRhythm = GameData.Instance.globalDataDictionary["9"].value;

        GameEnd = false;
    }

    /// <summary>
    /// Switches sides, cancels any pending TurnState invoke on both dogs and puts the new side in
    /// its ForeBuff state. For example, Player becomes Enemy with Enemy_DealForeBuff. Any turn
    /// other than Player becomes Player.
    /// </summary>
    public void TurnToNextCharacter()
    {
        if (DataInterface.Instance.CurrentTurn == TeamType.Player)
        {
            DataInterface.Instance.CurrentTurn = TeamType.Enemy;
            DataInterface.Instance.PlayerDog.CancelInvoke("TurnState");
            DataInterface.Instance.EnemyDog.CancelInvoke("TurnState");
            DataInterface.Instance.CurrentBattleState = CurrentBattleState.Enemy_DealForeBuff;
        }
        else
        {
            DataInterface.Instance.CurrentTurn = TeamType.Player;
            DataInterface.Instance.PlayerDog.CancelInvoke("TurnState");
            DataInterface.Instance.EnemyDog.CancelInvoke("TurnState");
            DataInterface.Instance.CurrentBattleState = CurrentBattleState.Player_DealForeBuff;
        }
    }

    /// <summary>
    /// 推进战斗状态（战斗阶段）
    /// </summary>
    public void TurnToNextBattleState()
    {
        //因为战斗状态设置以BattleController和SkillController为主，并且内置了2c判断，在此额外设置一次可能会引起不必要的错误
        if (DataInterface.Instance.CurrentTurn == TeamType.Player)
        {
            // Each side cycles DealForeBuff → ChooseAttack → Attack → DealPostBuff → Wait, and
            // Wait hands over to the other side's DealForeBuff. A state that belongs to the other
            // side matches no branch and is left unchanged; Player turn with Enemy_Attack stays as
            // it is.
            if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Wait)
            {
                DataInterface.Instance.CurrentTurn = TeamType.Enemy;
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Enemy_DealForeBuff;
            }
            else if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Player_DealForeBuff)
            {
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Player_ChooseAttack;
            }
            else if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Player_ChooseAttack)
            {
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Player_Attack;
            }
            else if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Player_Attack)
            {
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Player_DealPostBuff;
            }
            else if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Player_DealPostBuff)
            {
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Wait;
            }
        }
        else if (DataInterface.Instance.CurrentTurn == TeamType.Enemy)
        {
            if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Wait)
            {
                DataInterface.Instance.CurrentTurn = TeamType.Player;
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Player_DealForeBuff;
            }
            else if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Enemy_DealForeBuff)
            {
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Enemy_ChooseAttack;
            }
            else if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Enemy_ChooseAttack)
            {
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Enemy_Attack;
            }
            else if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Enemy_Attack)
            {
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Enemy_DealPostBuff;
            }
            else if (DataInterface.Instance.CurrentBattleState == CurrentBattleState.Enemy_DealPostBuff)
            {
                DataInterface.Instance.CurrentBattleState = CurrentBattleState.Wait;
            }
        }
    }


    /// <summary>
    /// Sets enabled only on buttons whose circleMask fillAmount is exactly 0; all others keep their
    /// state. It finishes in one frame and throws if no object named SkillPanel exists or a child
    /// lacks SkillButton.
    /// </summary>
    IEnumerator SkillButtonEnable(bool can)
    {
        GameObject SkillPanel = GameObject.Find("SkillPanel");

        for (int i = 0; i < SkillPanel.transform.childCount; i++)
        {
            if (SkillPanel.transform.GetChild(i).GetComponent<SkillButton>().circleMask.fillAmount == 0)
            {
                SkillPanel.transform.GetChild(i).GetComponent<SkillButton>().button.enabled = can;
            }

        }
        yield return null;
    }



    /// <summary>
    /// After 1.9 s the turn is Enemy and the state is Wait, so the next TurnToNextBattleState moves
    /// to Player_DealForeBuff, and "GameStart" is broadcast.
    /// </summary>
    IEnumerator WaitForStart()
    {
        yield return Yielders.GetWaitForSeconds(1.9f);
        DataInterface.Instance.CurrentTurn = TeamType.Enemy;
        DataInterface.Instance.CurrentBattleState = CurrentBattleState.Wait;
        Messenger.Broadcast("GameStart");
    }

    /// <summary>
    /// 重置为指定关卡
    /// </summary>
    /// <param name="newStageId">指定关卡ID</param>
    public void Reset(string newStageId)
    {

        //记录上一个关卡Id
        string refreshStageId = DataInterface.Instance.CurrentStageId;
        //将要开始的关卡替换为指定关卡
        DataInterface.Instance.CurrentStageId = newStageId;

        //父类的协程和invoke
        DataInterface.Instance.PlayerDog.StopAllCoroutines();
        // Both dogs' coroutines and all their invokes are stopped before STAGE_RESTART is posted,
        // so no pending TurnState runs during teardown.
        DataInterface.Instance.PlayerDog.CancelInvoke();
        DataInterface.Instance.EnemyDog.StopAllCoroutines();
        DataInterface.Instance.EnemyDog.CancelInvoke();

        Singleton<XJEventManager>.Instance.PostNotification("STAGE_RESTART", this, EventArgs.Empty);

        // Each current opponent is returned to the pool before the background and loader are
        // rebuilt.
        for (int i = 0; i < CharacterLoader.Instance.OpponentTeamList.Count; i++)
        {
            CharacterLoader.Instance.OpponentTeamList[i].ReturnToPool();
        }
        // Destroyed immediately so only one background sits under BGRoot; the new one uses the
        // stage id set at the top of Reset.
        DestroyImmediate(CurrentBG.gameObject);
        CurrentBG = Instantiate(DataInterface.Instance.BGPrefab[int.Parse(GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].picture)], BGRoot).transform;

        GC.Collect();

        //停止角色生成器生成 ，重置角色生成器 
        CharacterLoader.Instance.StopAllCoroutines();
        // The loader's coroutines were stopped just above, so no spawn from the old stage overlaps
        // the new one.
        CharacterLoader.Instance.Reset(DataInterface.Instance.CurrentStageId);
        //初始化or重置数据信息
        SceneInfomation.Apply();

        //重置摄像机
        CameraManager.Instance.SetMainCameraMove(typeof(CameraMove_FixedPoint));
        HUDTextManager HUD;
        // The HUD manager is optional; its text list is cleared only if one is found.
        HUD = FindObjectOfType<HUDTextManager>();
        if (HUD != null)
        {
            HUD.HUDTextPlusList.Clear();
        }

        // The pool is emptied after the opponents were returned to it above.
        ResourceManager.Instance.ClearPool();
        Singleton<UIManager>.Instance.Init();

        if (SceneManager.GetActiveScene().name.Equals("FightSceneTest"))
        {
            try
            {
                Singleton<ContextManager>.Instance.Push(new FightTestContext());
            }
            catch (Exception ex)
            {
                Debugx.LogError("FightView made a mistake:  " + ex.Message);
            }
        }
        else
        {
            Singleton<ContextManager>.Instance.Push(new FightTestContext());
        }


        CameraMove_FixedPoint.Instance.FixedPoint = new Vector3(0, 0, -10f);
        Singleton<XJEventManager>.Instance.PostNotification("RESOURCES_LOAD_OVER", this, EventArgs.Empty);

        OnStageEnter();

        // A start still pending from Init or an earlier Reset is dropped, so only this one fires.
        StopAllCoroutines();
        StartCoroutine(WaitForStart());


        // Same rhythm entry as in Init.
        DataInterface.Instance.BattleRhythm = GameData.Instance.globalDataDictionary["9"].value;
        //弹弹乐归还
        DamageBox2D.Clear();
        Projectile2D.Clear();
        // Cleared last, so OnCharacterDead treats the next death as deciding the result again.
        GameEnd = false;
    }
    /// <summary>
    /// 获取战斗奖励
    /// </summary>
    /// <param name="goldReward">金币奖励，包括等级奖励的宝箱（默认价格）</param>
    /// <param name="partReward">零件奖励，包括等级奖励（无宝箱）</param>
    public void GetBattleReward(out int goldReward, out List<string> partReward)
    {


        // The level is computed before and after adding the stage's ExpProvide to the profile's
        // experience. The experience is already added when this method runs, so each call grants
        // it again.
        int beforeLv = GameDataUtil.GetLvByExp(GameData.Instance.profileDictionary["0"].Exp);
        GameData.Instance.profileDictionary["0"].Exp += GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].ExpProvide;
        int afterLv = GameDataUtil.GetLvByExp(GameData.Instance.profileDictionary["0"].Exp);


        int LvUpNum = afterLv - beforeLv;

        partReward = new List<string>();//零件列表（包括：等级奖励零件【宝箱】，挂机直球零件）
        goldReward = GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].CoinReward;

        string partID;
        if (LvUpNum != 0)
        {
            // Runs once per level gained; for example, going from level 3 to 5 visits i = 4 and 5
            // and reads levelDataList entries 3 and 4. A part already unlocked is paid out as its
            // price in gold; otherwise it is added to partReward and unlocked. A lookup failure is
            // logged and only that level is skipped.
            for (int i = beforeLv + 1; i < afterLv + 1; i++)//迅速判断升了几级，例如人物升了5级，恭喜领取5个零件宝箱
            {
                partID = GameData.Instance.levelDataList[i - 1].Part;
                try
                {
                    if (GameData.Instance.partEquipDataDictionary[partID].UnLock)
                    {
                        goldReward += GameData.Instance.partEquipDataDictionary[partID].price;
                    }
                    else
                    {
                        partReward.Add(partID);
                        GameData.Instance.partEquipDataDictionary[partID].UnLock = true;
                    }
                }
                catch (System.Exception e)
                {
                    Debug.Log(e.Message + "      " + partID);
                }

            }
        }
        //判断零件
        partID = GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].EquipReward;
        // "-1" means the stage has no equip reward. Otherwise the same unlock-or-gold rule
        // applies, but without a try, so a missing part key throws here.
        if (!partID.Equals("-1"))
        {
            if (GameData.Instance.partEquipDataDictionary[partID].UnLock)
            {
                goldReward += GameData.Instance.partEquipDataDictionary[partID].price;
            }
            else
            {
                partReward.Add(partID);
                GameData.Instance.partEquipDataDictionary[partID].UnLock = true;
            }
        }

        partReward.RemoveRepeatObj();//去除重复对象
        // The gold total, including converted part prices, is added to the profile.
        GameData.Instance.profileDictionary["0"].Gold += goldReward;
    }

    /// <summary>
    /// 角色死亡触发函数（直接触发的时候也会在角色那里响应，角色那里是第一响应，这玩意只是为了外部槽位响应）
    /// 1.删除死亡角色(死亡角色为我方则为失败方，反之胜利)
    /// 2.关卡结束，按照
    ///   1.首通记忆领取金币碎片
    ///   2.是否通关此关卡（敌方全灭）增加经验
    ///   3.根据新剧情计算
    ///   
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void OnCharacterDead(object sender, EventArgs e)
    {
        // The sender must be a BaseCharacter and e a DeathEventArgs; both casts throw otherwise.
        BaseCharacter bc = (BaseCharacter)sender;
        // Only the first death after a start or reset decides the result: an enemy dying posts
        // GAME_WIN, any other team posts GAME_FAIL. Later deaths only update the team lists and
        // counter.
        if (!GameEnd)
        {
            if (bc.TeamType == TeamType.Enemy)
            {
                Singleton<XJEventManager>.Instance.PostNotification("GAME_WIN", bc, EventArgs.Empty);
     
                // "-1" means nothing is cleared yet, so the first win is saved.
                if (GameData.Instance.profileDictionary["0"].MainMissionProgress.Equals("-1"))
                {
                    //-1 为通关，直接保存
                    SaveMainMissionProgress();
                }
                //否则当关卡名为下一关时才保存主线进度
                else if (DataInterface.Instance.CurrentStageId.Equals(GameData.Instance.stageDataDictionary[GameData.Instance.profileDictionary["0"].MainMissionProgress].NextLevel))
                {
                    SaveMainMissionProgress();
                }

            }
            else
            {
                Singleton<XJEventManager>.Instance.PostNotification("GAME_FAIL", bc, EventArgs.Empty);
            }

            // Spawning stops as soon as the result is decided.
            CharacterLoader.Instance.StopAllCoroutines();
        }
        GameEnd = true;

        // The list is chosen by the TeamType carried in the event args, not by the character's own
        // TeamType.
        if (((DeathEventArgs)e).TeamType == TeamType.Enemy)
        {
            CharacterLoader.Instance.OpponentTeamList.Remove((BaseCharacter)sender);
        }
        else if (((DeathEventArgs)e).TeamType == TeamType.Player)
        {
            CharacterLoader.Instance.PlayerTeamList.Remove((BaseCharacter)sender);
        }
        killCount++;
        // For example, the 100th, 200th and 300th deaths each trigger a collection.
        if (killCount % 100 == 0)
        {
            System.GC.Collect();
            ZendaRa.Debugx.Log("System.GC执行");
        }

    }
    /// <summary>
    /// Records the current stage id as the profile's main mission progress.
    /// </summary>
    void SaveMainMissionProgress()
    {
        GameData.Instance.profileDictionary["0"].MainMissionProgress = DataInterface.Instance.CurrentStageId;
    }
    /// <summary>
    /// Loads HomeScene through SMSceneManager.
    /// </summary>
    void BackToHome()
    {
        Singleton<SMSceneManager>.Instance.LoadScreen("HomeScene");
    }

    /// <summary>
    /// With no subscribers this does nothing.
    /// </summary>
    public void OnStageEnter()
    {
        if (StageEnter != null)
        {
            StageEnter(this, EventArgs.Empty);
        }
    }
}
