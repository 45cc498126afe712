/*
 * Drives the player's character through battle turns by reacting to event-manager notifications.
 * Init loads stats, skills and skin from profile "0". OnPlayer_ChooseAttack starts a coroutine
 * that waits for a SkillChosen message or a timeout and then stores the chosen skill and its buff.
 * OnPlayer_Attack plays the animation, text, effect and tone, and the animation's damage-frame
 * callback applies dodge, damage, thorns reflection, death and buffs. Most handlers end by
 * scheduling TurnState through Invoke with DataInterface.BattleRhythm, and TurnState asks
 * FightSceneManager to advance unless the game is over.
 */
using UnityEngine;
using System.Collections;
using Spine;
using Spine.Unity;
using ZendaRa;
using ZendaRa.StrategyGameKit;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class PlayerDog : Dog
{       
    /// <summary>
    /// This is the skill that OnPlayer_Attack animates, and "-1" means none. It is reset there
    /// after use, so the damage frame, which can fire later, reads skill_thisRound instead.
    /// </summary>
    private string skill = "-1";
    /// <summary>
    /// 本回合使用的技能
    /// </summary>
    private string skill_thisRound;
    /// <summary>
    /// 玩家选择的Buff
    /// </summary>
    private string buffId = "-1";
    /// <summary>
    /// Buff添加到谁身上,0自己，1敌人
    /// </summary>
    int buffTarget;
    /// <summary>
    /// Holds a pick received through the SkillChosen message until WaitSkillInput takes it. "-1"
    /// means no pick is waiting.
    /// </summary>
    private string nextSkillId = "-1";


    List<Button> alternativeButton;
    /// <summary>
    /// Instance id of the button whose skill is used this round. OnPlayer_Attack passes it to
    /// OnWillAttackEvent.
    /// </summary>
    private int skillButtonInstanceId;


    /// <summary>
    /// Paired with nextSkillId and copied into skillButtonInstanceId when the pick is taken.
    /// </summary>
    private int nextSkillInstanceId;
    Renderer[] render;
    /// <summary>
    /// The most recently spawned hit effect and its renderers. Each new hit overwrites them.
    /// </summary>
    GameObject effect;
    public override void OnEnable()
    {
        // The battle-flow listeners are added here, and GAME_WIN and GAME_FAIL share one handler.
        // SkillChosen is added in Init instead.
        base.OnEnable();
        //添加战报监听
        Singleton<XJEventManager>.Instance.AddListener("Player_DealForeBuff", OnPlayer_DealForeBuff);
        Singleton<XJEventManager>.Instance.AddListener("Player_ChooseAttack", OnPlayer_ChooseAttack);
        Singleton<XJEventManager>.Instance.AddListener("Player_Attack", OnPlayer_Attack);
        Singleton<XJEventManager>.Instance.AddListener("Player_DealPostBuff", OnPlayer_DealPostBuff);
        Singleton<XJEventManager>.Instance.AddListener("Wait", OnWait);
        Singleton<XJEventManager>.Instance.AddListener("GAME_WIN", OnGameOver);
        Singleton<XJEventManager>.Instance.AddListener("GAME_FAIL", OnGameOver);
        AttackDamageFrameEvent += OnAttackDamageFrameEvent;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Singleton<XJEventManager>.Instance.RemoveListener("Player_DealForeBuff", OnPlayer_DealForeBuff);
        Singleton<XJEventManager>.Instance.RemoveListener("Player_ChooseAttack", OnPlayer_ChooseAttack);
        Singleton<XJEventManager>.Instance.RemoveListener("Player_Attack", OnPlayer_Attack);
        Singleton<XJEventManager>.Instance.RemoveListener("Player_DealPostBuff", OnPlayer_DealPostBuff);
        Singleton<XJEventManager>.Instance.RemoveListener("Wait", OnWait);
        Singleton<XJEventManager>.Instance.RemoveListener("GAME_WIN", OnGameOver);
        Singleton<XJEventManager>.Instance.RemoveListener("GAME_FAIL", OnGameOver);
        AttackDamageFrameEvent -= OnAttackDamageFrameEvent;
        // This removal pairs with the SkillChosen listener added in Init.
        Messenger.RemoveListener<string, int>("SkillChosen", OnSkillChoosen);
    }

    public override void Init(TeamType teamType, CharacterData characterData)
    {
        base.Init(teamType, characterData);
        // Stats come from profile "0" and are cast to int, which truncates: an HP of 120.7 gives a
        // MaxBlood of 120.
        MaxBlood = (int)GameData.Instance.profileDictionary["0"].HP;
        AttackValue = (int)GameData.Instance.profileDictionary["0"].ATK;
        DefenceValue = (int)GameData.Instance.profileDictionary["0"].DEF;
        DodgeValue = (int)GameData.Instance.profileDictionary["0"].DOG;

        DataInterface.Instance.PlayerDog = this;

         string[] allEquipArr = GameData.Instance.profileDictionary["0"].CurrentBattleEquipId;
         List<PartEquipData> effectPart = new List<PartEquipData>();
        this.SkillList.Clear();
        // The skill list is rebuilt on each Init with the skip skill "1000" first, then one skill
        // per equipped part. For equips {"5","-1","7"}, where part 5 has skill "20" and part 7 has
        // "-1", the list becomes {"1000","20"}.
        this.SkillList.Add("1000");//添加跳过回合 continue
         for (int i = 0; i < allEquipArr.Length; i++)
         {
             // "-1" marks an empty equipment slot, and a part with skillid "-1" adds no skill.
             if (!allEquipArr[i].Equals("-1"))
             {
                 var part = GameData.Instance.partEquipDataDictionary[allEquipArr[i]];
                 string skillid = part.skillid;
                 if (!skillid.Equals("-1"))
                 {
                     this.SkillList.Add(skillid);
                 }
                 if (!part.permanentEffect.Equals("-1"))
                 {
                     effectPart.Add(part);
                 }
             }
         }  
        // Blood is reset only after MaxBlood is reloaded. buffId is cleared so a buff chosen in an
        // earlier battle is not applied again.
        blood = MaxBlood;
        this.CharacterUIController.Reset();
        buffId = "-1";

        alternativeButton = new List<Button>();
        //外表
        this.DogSkin.ClearSkin();
        DogSkin.SetSkin(allEquipArr, false);

        // OnSkillChoosen only buffers the (skill id, instance id) pair. WaitSkillInput decides
        // when it is used.
        Messenger.AddListener<string, int>("SkillChosen", OnSkillChoosen);
    }

    /// <summary>
    /// Plays each given part's permanentEffect at this object's position plus the part's offset,
    /// parented to this transform.
    /// </summary>
    private void AddEquipEffect(List<PartEquipData> daiguyoutexiaodebujian)
    {
        for (int i = 0; i < daiguyoutexiaodebujian.Count; i++)
        {
            //添加特效 装备部件id/特效颜色:可以自定义没10种颜色颜色可以自定义枚举可以使用循环颜色
            ParticleManager.Instance.PlayEffect(daiguyoutexiaodebujian[i].permanentEffect, this.transform.position+daiguyoutexiaodebujian[i].permanentEffectOffset.ToVector3(),this.transform, 1, false);//1为红色
        }
    }

    private void OnSkillChoosen(string skillId, int instanceID)
    {
        // A later message overwrites an earlier one, so only the last pick before WaitSkillInput
        // reads it counts.
        nextSkillId = skillId;
        nextSkillInstanceId = instanceID;
    }
    private void OnPlayer_DealForeBuff(object sender, System.EventArgs e)
    {
        // Advances the battle after BattleRhythm seconds and shows localized text "257" above
        // screen centre at one eighth of the pixel height.
        Invoke("TurnState", DataInterface.Instance.BattleRhythm);

        FightViewTest.Instance.ShowFightText(LTLocalization.GetText("257"), 90,
            Color.green,
            new Vector3(0f, Camera.main.pixelHeight/8, 0f),
            2f,
            "110");
    }

    private void OnPlayer_ChooseAttack(object sender, System.EventArgs e)
    {
        // Each choose-attack notification starts a new wait for input.
        StartCoroutine(WaitSkillInput());      
    }

    /// <summary>
    /// Reads the skill that WaitSkillInput stored, so that coroutine must have finished before this
    /// event arrives.
    /// </summary>
    private void OnPlayer_Attack(object sender, System.EventArgs e)
    {
        // 触发攻击事件
        OnWillAttackEvent(this.skillButtonInstanceId);

        // Play attaction Animation
        string[] actionAnim = GameData.Instance.attackDataDictionary[skill].Action;
        // Random.Range with int arguments excludes the upper bound, so with three actions the
        // index is 0, 1 or 2.
        AnimationBridge.animator.Play(actionAnim[Random.Range(0, actionAnim.Length)]);

        // Only Assist, Attack and Recover show a label, in the lower left of the screen. Any other
        // type shows none.
        switch(GameData.Instance.attackDataDictionary[skill].type)        
        {
            case SkillType.Assist:
                FightViewTest.Instance.ShowFightText(LTLocalization.GetText("255"), 90,
                    new Color(1f, 0.8f, 0.5f),
                    new Vector3(-Camera.main.pixelWidth * 0.25f, -Camera.main.pixelHeight / 4, 0f),
                    2f,
                    "111");
                break;
            case SkillType.Attack:
                FightViewTest.Instance.ShowFightText(LTLocalization.GetText("254"), 90,
                    new Color(0.6f, 0.8f, 1f),
                    new Vector3(-Camera.main.pixelWidth * 0.25f, -Camera.main.pixelHeight / 4, 0f),
                    2f,
                    "111");
                break;
            case SkillType.Recover:
                FightViewTest.Instance.ShowFightText(LTLocalization.GetText("256"), 90,
                    new Color(0.3f, 1f, 0.5f),
                    new Vector3(-Camera.main.pixelWidth * 0.25f, -Camera.main.pixelHeight / 4, 0f),
                    2f,
                    "111");
                break;
        }
        if (!GameData.Instance.attackDataDictionary[skill].selfEffectName.Equals("-1"))
        {
            // The coroutine gets the AttackData object itself, so resetting skill at the end of
            // this method does not affect the delayed playback.
            this.StartCoroutine(PlayEffect(GameData.Instance.attackDataDictionary[skill]));         
        }
        if (!GameData.Instance.attackDataDictionary[skill].Tone.Equals("-1"))
        {
            this.StartCoroutine(PlayTone(GameData.Instance.attackDataDictionary[skill]));           
        }
        skill = "-1";
    }

    private IEnumerator PlayTone(AttackData attackData)
    {
        // Waits ToneDelay seconds before playing. The "-1" check below repeats the caller's check.
        yield return Yielders.GetWaitForSeconds(attackData.ToneDelay);
        if (!attackData.Tone.Equals("-1"))
        {
            AudioManager.Instance.PlayTone(attackData.Tone);
        }
    }

    private IEnumerator PlayEffect(AttackData attackData)
    {
        // Waits selfEffectDelay seconds and then plays the effect at this object's position plus
        // selfEffectOffset.
        yield return Yielders.GetWaitForSeconds(attackData.selfEffectDelay);
        if (!attackData.selfEffectName.Equals("-1"))
        {
            //播放特效
            ParticleManager.Instance.PlayEffect(attackData.selfEffectName, attackData.selfEffectOffset.ToVector3() + this.transform.position);
        }
    }

    private void OnPlayer_DealPostBuff(object sender, System.EventArgs e)
    {
        // Post-buff processing needs no player action, so the battle only advances.
        Invoke("TurnState", DataInterface.Instance.BattleRhythm);
    }

    private void OnWait(object sender, System.EventArgs e)
    {
        // Acts only on the player's turn and waits twice the rhythm: with a BattleRhythm of 0.5,
        // TurnState runs after 1 second.
        if (DataInterface.Instance.CurrentTurn == TeamType.Player)
        {
            Invoke("TurnState", DataInterface.Instance.BattleRhythm * 2);
        }
    }

    /// <summary>
    /// 动画事件 的response
    /// </summary>
    void OnAttackDamageFrameEvent(object sender)
    {
        //计算双方伤害 防御 闪避
        float defence = Mathf.Clamp(DataInterface.Instance.EnemyDog.DefenceValue, float.MinValue, GameData.Instance.globalDataDictionary["5"].value);
        // Enemy defence and dodge are capped at globals "5" and "6". The float.MinValue lower
        // bound means only the cap applies. Everything below, including the closing TurnState,
        // runs only on the player's turn. For skills with target 0 the hit lands when Random.value
        // * cap6 > dodge: with cap 100 and dodge 25, about 75% of rolls land.
        float dodge = Mathf.Clamp(DataInterface.Instance.EnemyDog.DodgeValue, float.MinValue, GameData.Instance.globalDataDictionary["6"].value);
        // 造成伤害的是自己
        if (DataInterface.Instance.CurrentTurn == TeamType.Player)
        {          

                //造成伤害的技能
        if (GameData.Instance.attackDataDictionary[skill_thisRound].target == 0)
        {
            if (Random.value * GameData.Instance.globalDataDictionary["6"].value > dodge)
            {
                //1.计算伤害 扣血
                DataInterface.Instance.EnemyDog.AnimationBridge.animator.Play("wounded");
                // The enemy plays its hit reaction before its blood is reduced.
                DataInterface.Instance.EnemyDog.OnHit(new HitEventArgs());
                // Damage is AttackValue * (1 - defence / cap5) * SkillDemage, truncated to int.
                // With attack 100, defence 20, cap 100 and SkillDemage 1.5, that is 100 * 0.8 *
                // 1.5 = 120.
                int value = (int)(AttackValue * (1f - defence / GameData.Instance.globalDataDictionary["5"].value) * GameData.Instance.attackDataDictionary[skill_thisRound].SkillDemage);
                // OnAttackDamageEvent receives the damage before the enemy's blood is lowered.
                OnAttackDamageEvent(value);
                DataInterface.Instance.EnemyDog.SetBlood(DataInterface.Instance.EnemyDog.Blood - value, true);  
       
                // Thorns: each "1008" child in the enemy buff list adds that buff's value. Two
                // stacks of 0.1 on a 120 hit reflect (int)(120 * 0.2) = 24. With no thorns the
                // reflect is 0.
                float Proportion = 0;
                //荆棘体现
                for (int i = 0; i < FightViewTest.Instance._2PBuffList.childCount; i++)
                {
                    if (FightViewTest.Instance._2PBuffList.GetChild(i).name.Equals("1008"))
                    {
                        Proportion = Proportion + GameData.Instance.buffDataDictionary["1008"].value;
                    }
                }
                if (Proportion != 0f)
                {
                    DataInterface.Instance.PlayerDog.AnimationBridge.animator.Play("wounded");
                }
                int reflectDamage = (int)(value * (Proportion));
                DataInterface.Instance.PlayerDog.SetBlood(DataInterface.Instance.PlayerDog.Blood - reflectDamage, true);

                // Reflected damage can kill the player. That check comes before the enemy's, so
                // one hit can kill both.
                if (DataInterface.Instance.PlayerDog.Blood <= 0)
                {
                    DataInterface.Instance.PlayerDog.AnimationBridge.animator.Play("die0");
                    DataInterface.Instance.PlayerDog.Kill(null);
                }
                //2.判断是否死亡 死亡 死亡
                if (DataInterface.Instance.EnemyDog.Blood <= 0)
                {
                    // A killing hit skips the buff step in the else branch below.
                    DataInterface.Instance.EnemyDog.AnimationBridge.animator.Play("die0");
                    DataInterface.Instance.EnemyDog.Kill(null);
                }
                else
                {
                    //3.添加buff
                    if (!buffId.Equals("-1"))
                    {

                        // buffTarget 0 puts the buff on this dog and 1 puts it on the enemy. Any
                        // other value adds nothing. Each added buff is broadcast so the UI can
                        // show it.
                        BuffInfo info = new BuffInfo(GameData.Instance.buffDataDictionary[buffId]);
                        if (buffTarget == 0)//0添加在自己
                        {
                            Buff buff = BuffSystem.Instance.AddBuff(info, this, this);
                            Messenger.Broadcast<BaseCharacter, Buff>("UI_AddBuff", this, buff);//通知UI add buff
                        }
                        if (buffTarget == 1)//1 添加到敌人
                        {
                            Buff buff = BuffSystem.Instance.AddBuff(info, this, DataInterface.Instance.EnemyDog);
                            Messenger.Broadcast<BaseCharacter, Buff>("UI_AddBuff", DataInterface.Instance.EnemyDog, buff);//通知UI add buff
                        }
                    }
                }

                //4.播放伤害特效
                if (!GameData.Instance.attackDataDictionary[skill_thisRound].EffectName.Equals("-1"))
                {

                    // The effect spawns at the enemy's AimPoint, its renderers move to the
                    // "Character_Up" sorting layer, and then it shifts by EffectOffset in x and y
                    // while z is kept.
                    effect = ParticleManager.Instance.PlayEffectWithRotation(GameData.Instance.attackDataDictionary[skill_thisRound].EffectName,
                    DataInterface.Instance.EnemyDog.PointController.GetPoint("AimPoint").position,
                    Quaternion.identity, null, FacingDirection, false, GameData.Instance.attackDataDictionary[skill_thisRound].EffectTime);
                    render = effect.GetComponentsInChildren<Renderer>();
                    for (int i = 0; i < render.Length; i++)
                    {
                        render[i].sortingLayerName = "Character_Up";
                    }
                    effect.transform.position = new Vector3(effect.transform.position.x + GameData.Instance.attackDataDictionary[skill_thisRound].EffectOffset.x,
                        effect.transform.position.y + GameData.Instance.attackDataDictionary[skill_thisRound].EffectOffset.y, effect.transform.position.z);
                }
            }
            else
            {
                // On a miss the enemy only shows "MISS" at its BloodTextPoint: no damage, buff or
                // hit effect.
                HUDTextPlus.CreateText(DataInterface.Instance.EnemyDog.PointController.GetPoint("BloodTextPoint")).Play("MISS", 0, 0, PreferenceSetting.Instance.HUDTextConfig.initTextSize);

                //播miss字体
            }

            } 
            if (GameData.Instance.attackDataDictionary[skill_thisRound].target == 1)//自己
            {
                // A skill with target 1 acts on this dog, with no dodge roll or defence. A
                // negative SkillDemage gives a negative value and so raises the blood passed to
                // SetBlood: 100 * -0.3 = -30 gives Blood + 30.
                int value = (int)(AttackValue * GameData.Instance.attackDataDictionary[skill_thisRound].SkillDemage);
                SetBlood(Blood - value, true);                    

                //添加buff
                if (!buffId.Equals("-1"))
                {
                    BuffInfo info = new BuffInfo(GameData.Instance.buffDataDictionary[buffId]);
                    if (buffTarget == 0)//0添加在自己
                    {
                        Buff buff = BuffSystem.Instance.AddBuff(info, this, this);
                        Messenger.Broadcast<BaseCharacter, Buff>("UI_AddBuff", this, buff);//通知UI add buff
                    }
                    if (buffTarget == 1)//1 添加到敌人
                    {
                        Buff buff = BuffSystem.Instance.AddBuff(info, this, DataInterface.Instance.EnemyDog);
                        Messenger.Broadcast<BaseCharacter, Buff>("UI_AddBuff", DataInterface.Instance.EnemyDog, buff);//通知UI add buff
                    }
                }

                if (!GameData.Instance.attackDataDictionary[skill_thisRound].EffectName.Equals("-1"))
                {

                    // The same effect handling as the enemy branch, placed at this dog's own
                    // AimPoint.
                    effect = ParticleManager.Instance.PlayEffectWithRotation(GameData.Instance.attackDataDictionary[skill_thisRound].EffectName,
                                        PointController.GetPoint("AimPoint").position,
                                        Quaternion.identity, null, FacingDirection, false, GameData.Instance.attackDataDictionary[skill_thisRound].EffectTime);
                    render = effect.GetComponentsInChildren<Renderer>();
                    for (int i = 0; i < render.Length; i++)
                    {
                        render[i].sortingLayerName = "Character_Up";
                    }
                    effect.transform.position = new Vector3(effect.transform.position.x + GameData.Instance.attackDataDictionary[skill_thisRound].EffectOffset.x,
                        effect.transform.position.y + GameData.Instance.attackDataDictionary[skill_thisRound].EffectOffset.y, effect.transform.position.z);
                }
            }
            // Scheduled after either target branch and also for any other target value, so the
            // turn still advances.
            Invoke("TurnState", DataInterface.Instance.BattleRhythm);
        }



    }
    #region 输入逻辑

    /// <summary>
    /// Elapsed seconds of the current input wait. It is also copied into
    /// DataInterface.AttackChooseRemainTime each frame.
    /// </summary>
    float time = 0.0f;
    bool waitingForInput = false;
    /// <summary>
    /// Adds smoothDeltaTime once per frame until the limit in global "8" is reached. A buffered
    /// pick jumps time to the limit, so the loop ends on that frame, and a pick that arrived before
    /// the wait began ends it on the first frame.
    /// </summary>
    IEnumerator WaitSkillInput()
    {
        time = 0;
        waitingForInput = true;
        while (waitingForInput)
        {
            time += Time.smoothDeltaTime;
            DataInterface.Instance.AttackChooseRemainTime = time;
            if (!nextSkillId.Equals("-1"))
            {
                time = GameData.Instance.globalDataDictionary["8"].value;
            }
            if (time >= GameData.Instance.globalDataDictionary["8"].value)
            {
                waitingForInput = false;
            }
            // Yielding 0 resumes the loop on the next frame.
            yield return 0;
        }

        //没输入技能跳过本回合
        if (nextSkillId.Equals("-1"))
        {
            // On timeout the skip skill "1000" is used together with its own buff and buff target.
            alternativeButton.Clear();
            skill = "1000";
            skill_thisRound = "1000";
            buffId = GameData.Instance.attackDataDictionary[skill].Buff;
            buffTarget = GameData.Instance.attackDataDictionary[skill].BuffTarget;
            Button skipButton = DataInterface.Instance.SkillButton[0];
            // The button at index 0 is treated as the skip button here, and invoking onClick runs
            // its listeners as if it had been pressed.
            skipButton.onClick.Invoke();
            // The skip's own SkillChosen is not a pick for the next round.
            nextSkillId = "-1";
            // The instance id is read from the SkillButton component on the button's parent.
            skillButtonInstanceId = skipButton.transform.parent.GetComponent<SkillButton>().InstanceID;
        }
        else
        {
            // The buffered pick becomes this round's skill. Clearing nextSkillId afterwards makes
            // the next round wait for a new pick.
            skill = nextSkillId;
            skill_thisRound = nextSkillId;
            skillButtonInstanceId = nextSkillInstanceId;
            buffId = GameData.Instance.attackDataDictionary[nextSkillId].Buff;
            buffTarget = GameData.Instance.attackDataDictionary[nextSkillId].BuffTarget;
            nextSkillId = "-1";
        }
        // Advances after a fixed 0.2 seconds rather than BattleRhythm.
        Invoke("TurnState", 0.2f);
    }

    void TurnState()
    {
        // Once the game is over, every pending TurnState call is cancelled, so battle states stop
        // advancing even if several were scheduled.
        if (this.gameOver)
        {
            CancelInvoke("TurnState");
            return;
        }
        FightSceneManager.Instance.TurnToNextBattleState();
    }

    #endregion

    #region 游戏结束
    void OnGameOver(object sender, System.EventArgs e)
    {
        // Win and fail both arrive here. A living dog repeats the win animation 1.5 seconds later
        // and every 2 seconds after that (1.5, 3.5, 5.5, ...), and a dead one has its blood set to
        // 0.
        this.gameOver = true;
        // run win anim
        if(this.blood > 0)
            this.InvokeRepeating("PlayWinAnim", 1.5f, 2f);
        else
            this.blood = 0;
    }

    /// <summary>
    /// Called by name through InvokeRepeating in OnGameOver.
    /// </summary>
    void PlayWinAnim()
    {
        AnimationBridge.animator.Play("win");
    }
    #endregion

}
