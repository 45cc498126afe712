/*
 * Runs the battle screen UI. InitOnce stores the static Instance and defers InitUI by 0.1 seconds.
 * InitUI wires the buttons and fills in names, HP bars, the background and the skill buttons from
 * DataInterface and GameData. While the view is enabled, it listens to Messenger buff events,
 * XJEventManager turn, win and fail events, and each dog's ChangeHPEvent, and updates buff icons,
 * spotlights and HP text. A win shows the win panel after 2 seconds and animates experience and
 * part rewards. A loss loads HomeScene after 4 seconds. Time.timeScale is shared state: pause sets
 * 0, double speed sets 2, and the exit paths set 1.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class FightViewTest : BaseView
{
    /// <summary>
    /// Assigned in InitOnce, so it refers to the most recently initialised view.
    /// </summary>
    public static FightViewTest Instance;

    public bool ShowSimpleUI;

    public Text PlayerTurn;
    public Text EnemyTurn;
    public Text Player_DealForeBuff;
    public Text Player_ChooseAttack;
    public Text Player_Attack;
    public Text Player_DealPostBuff;
    public Text Enemy_DealForeBuff;
    public Text Enemy_ChooseAttack;
    public Text Enemy_Attack;
    public Text Enemy_DealPostBuff;
    public Text Wait;
    public Text AttackWaitTimeRemain;

    public VSPanel VSPanel;
    public Image VSPanelImage;
    public Text playerDogName;
    public Text enemyDogName;

    public Text playerDogHp;
    public Text enemyDogHp;

    public Image playerDogHpBar;
    public Image enemyDogHpBar;

    public Transform _1PBuffList;
    public Transform _2PBuffList;

    public GameObject BuffIconGO;

    public TotalBloodProgressBar _1PTotalBloodProgressBar;
    public TotalBloodProgressBar _2PTotalBloodProgressBar;

    public GameObject winPanel;
    public Transform goldPanel;
    public DOTweenAnimation dota100;

    public GameObject partGO;
    public GameObject ExpObject;
    public GameObject ExpMax;

    public Text goldGain;

    public Button returnBtn;

    public GameObject pausePanel;
    public DOTweenAnimation dota101;
    public Button adsBtn;
    public Button restartBtn;
    public Button homeBtn;
    public Button pauseBtn;

    /// <summary>
    /// Toggled by the DoubleSpeed listener and forced back to false by adsBtn; it decides whether
    /// the next click sets timeScale to 2 or 1.
    /// </summary>
    private bool IsDoubleSpeed;
    public Button DoubleSpeed;

    public GameObject ON;
    public GameObject OFF;

    public Button ForceTurnState;
    public Button ForceTurnCharacter;

    public Slider BattleRhythm;

    private GameObject SpotLight_PlayerDog;
    private GameObject SpotLight_EnemyDog;
    private GameObject buffIcon;
    private int currentUIindex = 1;
    private Color halfClear = new Color(1f, 1f, 1f, 0.4f);

    public Action levelUp;
    private Dog mainPlayer;

    /// <summary>
    /// Takes a pooled FightText object, styles it, places it at screenPoint in this view's local
    /// space, restarts its tween tweenID, and returns it to the pool after time seconds. Local
    /// scale is reset because reparenting keeps world scale, which can leave a reused object at a
    /// different local scale.
    /// </summary>
    public void ShowFightText(string content, int fontSize, Color fontColor, Vector3 screenPoint, float time, string tweenID)
    {
        GameObject cacheObject = ResourceManager.Instance.GetObjectFromPool("Prefab/UI/FightText", true, 2, null, false);
        cacheObject.transform.SetParent(transform);
        Text text = cacheObject.GetComponent<Text>();
        text.text = content;
        text.fontSize = fontSize;
        text.color = fontColor;
        cacheObject.GetComponent<RectTransform>().localPosition = screenPoint;

        cacheObject.transform.localScale = Vector3.one;
        DOTweenAnimation animation = cacheObject.GetComponent<DOTweenAnimation>();
        animation.DORestartById(tweenID);
        StartCoroutine(ReturnToPool(time, cacheObject, animation));
    }

    /// <summary>
    /// The tween is rewound before the object goes back to the pool, so the next ShowFightText
    /// starts the animation from its first frame.
    /// </summary>
    private IEnumerator ReturnToPool(float time, GameObject go, DOTweenAnimation dota)
    {
        yield return Yielders.GetWaitForSeconds(time);
        dota.DORewind();
        ResourceManager.Instance.ReturnObjectToPool(go, false);
    }

    /// <summary>
    /// InitUI is called by name through Invoke, which counts scaled time, so setup finishes 0.1
    /// seconds later; anything that needs the spotlights or skill buttons must wait for it.
    /// </summary>
    public override void InitOnce(BaseContext context)
    {
        base.InitOnce(context);
        Instance = this;
        Invoke("InitUI", 0.1f);
    }

    /// <summary>
    /// The handler ignores eventArg and reads the dog's current Blood and MaxBlood, so the bar
    /// always matches the stored values.
    /// </summary>
    private void OnPlayerDogChangeHP(object sender, int eventArg)
    {
        _1PTotalBloodProgressBar.blood = DataInterface.Instance.PlayerDog.Blood;
        _1PTotalBloodProgressBar.bloodMax = DataInterface.Instance.PlayerDog.MaxBlood;
        // The player shows the HP number before the heart and the enemy after it, which suits the
        // mirrored sides.
        playerDogHp.text = DataInterface.Instance.PlayerDog.Blood + "❤️";
    }

    private void OnEnemyDogChangeHP(object sender, int eventArg)
    {
        _2PTotalBloodProgressBar.blood = DataInterface.Instance.EnemyDog.Blood;
        _2PTotalBloodProgressBar.bloodMax = DataInterface.Instance.EnemyDog.MaxBlood;
        enemyDogHp.text = "❤" + DataInterface.Instance.EnemyDog.Blood;
    }

    /// <summary>
    /// The coin text is first set from the stage's CoinReward, and LevelUp later overwrites it with
    /// the gold from GetBattleReward. The Invoke delay uses scaled time, so at double speed the
    /// panel appears after one real second.
    /// </summary>
    private void OnGameWin(object sender, EventArgs eventArg)
    {
        Invoke("ShowWinUI", 2f);
        AudioManager.Instance.StopMusic();
        AudioManager.Instance.PlayTone("victory");
        goldGain.text = GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].CoinReward + "";
    }

    /// <summary>
    /// The coroutine is started by name; after 4 seconds it restores normal speed and loads
    /// HomeScene.
    /// </summary>
    private void OnGameFail(object sender, EventArgs eventArg)
    {
        StartCoroutine("BackToHomeDelay");
    }

    private void ShowWinUI()
    {
        // Resets speed first, so the win tweens and LevelUp's waits run at normal pace even if
        // double speed was on.
        Time.timeScale = 1F;
        winPanel.SetActive(true);
        StartCoroutine(LevelUp());
        dota100.DOPlayForwardAllById("100");
    }

    /// <summary>
    /// LevelUp shows the ExpMax marker when this holds for the new experience total.
    /// </summary>
    public bool IsExpFull(int exp)
    {
        if (exp >= 220620)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The old experience is read before GetBattleReward and the new one after it, so this order
    /// gives the before and after values the bar animates between.
    /// </summary>
    private IEnumerator LevelUp()
    {
        int Exp_Old = GameData.Instance.profileDictionary["0"].Exp;
        int Lv_old = GetLvByExp(Exp_Old);
        ExpObject.transform.GetChild(0).GetComponent<Text>().text = "level " + Lv_old;

        // Ends up as the threshold of the first level row at or above Exp_Old. It stays 0 when the
        // list is empty, when Exp_Old is above every threshold, or when the matched row's
        // threshold is 0.
        int Old_exp_ID = 0;
        if (GameData.Instance.levelDataList.Count != 0)
        {
            for (int k = 0; k < GameData.Instance.levelDataList.Count; k++)
            {
                if (Exp_Old <= GameData.Instance.levelDataList[k].Exp)
                {
                    Old_exp_ID = GameData.Instance.levelDataDictionary[GameData.Instance.levelDataList[k].ID].Exp;  //exp
                    break;
                }
            }
        }


        // Fraction of the way through the old level, taken between the thresholds of rows Lv_old-1
        // and Lv_old. With thresholds 100 and 300 and Exp_Old 150, it is (150-100)/(300-100) =
        // 0.25. The last level has no next threshold, so its fraction is 0.
        float starPersent = Lv_old < GameData.Instance.levelDataList.Count ? (float)(Exp_Old - GameData.Instance.levelDataList[Lv_old - 1].Exp) / (GameData.Instance.levelDataList[Lv_old].Exp - GameData.Instance.levelDataList[Lv_old - 1].Exp) : 0f;

        int goldReward;
        List<string> partReward;
        // Returns the gold amount and the list of part IDs to display; the part list also decides
        // whether the experience bar is hidden below.
        FightSceneManager.Instance.GetBattleReward(out goldReward, out partReward);
        goldGain.text = goldReward + "";

        int Exp_New = GameData.Instance.profileDictionary["0"].Exp;
        int Lv_new = GameDataUtil.GetLvByExp(Exp_New);

        // Same fraction as starPersent for the new level. With thresholds 300 and 600 and Exp_New
        // 450, it is (450-300)/(600-300) = 0.5.
        float endPersent = Lv_new < GameData.Instance.levelDataList.Count ? (float)(Exp_New - GameData.Instance.levelDataList[Lv_new - 1].Exp) / (GameData.Instance.levelDataList[Lv_new].Exp - GameData.Instance.levelDataList[Lv_new - 1].Exp) : 0f;
        int New_exp_ID = 0;

        for (int k = 0; k < GameData.Instance.levelDataList.Count; k++)
        {
            if (Exp_New <= GameData.Instance.levelDataList[k].Exp)
            {
                New_exp_ID = GameData.Instance.levelDataDictionary[GameData.Instance.levelDataList[k].ID].Exp;  //exp
                break;
            }
        }

        ExpMax.SetActive(false);

        // When no threshold was matched, the bar starts from a fixed 1/9 instead of starPersent.
        if (Old_exp_ID == 0)
        {
            // The first argument is the number of levels gained, for example Lv_old 3 and Lv_new 5
            // give 2. The levelUp action is passed through to the bar with the 1.5-second
            // duration.
            ExpObject.transform.GetChild(1).GetComponent<ExpProgressBar>().InitAndPlay(Lv_new - Lv_old, 1 / 9f, endPersent, 1.5f, levelUp);
        }
        else
        {
            ExpObject.transform.GetChild(1).GetComponent<ExpProgressBar>().InitAndPlay(Lv_new - Lv_old, starPersent, endPersent, 1.5f, levelUp);
        }

        if (IsExpFull(Exp_New))
        {
            ExpMax.SetActive(true);
        }

        // The label switches to the new level half a second into the bar's run; the next
        // 1.5-second wait brings the total to 2 seconds, past the bar's 1.5 seconds.
        yield return new WaitForSeconds(0.5f);
        ExpObject.transform.GetChild(0).GetComponent<Text>().text = "level " + Lv_new;

        yield return new WaitForSeconds(1.5f);

        if (partReward.Count > 0)
        {
            // Shrinks the experience bar by 0.9 on each axis over 0.3 seconds, then hides it after
            // only 0.1 seconds to make room for the part icons.
            Tweener t = ExpObject.transform.GetChild(1).transform.DOBlendableScaleBy(new Vector3(-0.9f, -0.9f, -0.9f), 0.3f);
            t.SetAutoKill(false);

            yield return new WaitForSeconds(0.1f);
            ExpObject.transform.GetChild(1).gameObject.SetActive(false);
        }

        if (partReward.Count > 0)
        {
            for (int i = 0; i < partReward.Count; i++)
            {
                try
                {
                    // The template is activated before cloning so each clone starts active; each
                    // clone gets the part's icon through iconName and pops up by 0.5 in scale.
                    partGO.SetActive(true);
                    GameObject goldPartGO = Instantiate(partGO, partGO.transform.parent).gameObject;
                    goldPartGO.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = DataInterface.Instance.PartIconSpriteDic[GameData.Instance.partEquipDataDictionary[partReward[i]].iconName];
                    goldPartGO.transform.DOBlendableScaleBy(new Vector3(0.5f, 0.5f, 0.5f), 0.3f);
                }
                catch (Exception ex)
                {
                    // A failed lookup for one part ID is logged with that ID, and the loop goes on
                    // to the next part.
                    Debug.Log(ex.Message + "      " + partReward[i]);
                }
            }
        }
        // Hides the template again, so only the clones stay visible.
        partGO.SetActive(false);
    }

    /// <summary>
    /// Returns the Lv of the last row whose threshold is at or below Exp. With thresholds 0, 100,
    /// 300 for levels 1, 2, 3 and Exp 150, k=2 is the first threshold above 150, so row 1 gives
    /// level 2. Zero or negative experience gives 1, and experience past every threshold gives the
    /// last row's Lv.
    /// </summary>
    public int GetLvByExp(int Exp)
    {
        if (Exp <= 0)
        {
            return 1;
        }
        for (int k = 0; k < GameData.Instance.levelDataList.Count; k++)
        {
            if (Exp < GameData.Instance.levelDataList[k].Exp)
            {
                return GameData.Instance.levelDataDictionary[GameData.Instance.levelDataList[k - 1].ID].Lv;
            }
        }
        return GameData.Instance.levelDataList[GameData.Instance.levelDataList.Count - 1].Lv;
    }

    private IEnumerator BackToHomeDelay()
    {
        yield return Yielders.GetWaitForSeconds(4f);
        Time.timeScale = 1;
        // Speed is restored before the scene load so the home scene does not start paused or
        // doubled.
        Singleton<SMSceneManager>.Instance.LoadScreen("HomeScene");
    }

    private void InitUI()
    {
        winPanel.SetActive(false);
        pausePanel.SetActive(false);
        // Each click flips between 2x and 1x and swaps the ON and OFF indicators to match.
        DoubleSpeed.onClick.AddListener(() =>
        {
            if (!IsDoubleSpeed)
            {
                Time.timeScale = 2F;
                OFF.SetActive(false);
                ON.SetActive(true);
            }
            else
            {
                Time.timeScale = 1F;
                ON.SetActive(false);
                OFF.SetActive(true);
            }
            IsDoubleSpeed = !IsDoubleSpeed;
        });
        // These two buttons move FightSceneManager to its next battle state or next character on
        // demand.
        ForceTurnState.onClick.AddListener(() =>
        {
            FightSceneManager.Instance.TurnToNextBattleState();
        });
        ForceTurnCharacter.onClick.AddListener(() =>
        {
            FightSceneManager.Instance.TurnToNextCharacter();
        });
        // The slider takes the stored rhythm before its listener is attached, so this assignment
        // does not write the value back.
        BattleRhythm.value = DataInterface.Instance.BattleRhythm;
        BattleRhythm.onValueChanged.AddListener((arg0) =>
        {
            DataInterface.Instance.BattleRhythm = arg0;
        });

        // Restores speed, clears StartSceneView.IsFirstIn and requests an interstitial ad before
        // loading HomeScene.
        returnBtn.onClick.AddListener(() =>
        {
            Time.timeScale = 1F;
            AudioManager.Instance.PlayTone("UI_Click");
            StartSceneView.IsFirstIn = false;
            PluginManager.Instance.RequestInterstitial(AdsPosition.GameMiddle);
            Singleton<SMSceneManager>.Instance.LoadScreen("HomeScene");
        });
        // Closes the pause panel and resumes at normal speed, replaying tween 101.
        adsBtn.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone("UI_Click");
            dota101.DORestartAllById("101");
            Time.timeScale = 1F;
            // Play resumes at normal speed, so the double-speed toggle shows off again.
            IsDoubleSpeed = false;
            ON.SetActive(false);
            OFF.SetActive(true);
            pausePanel.SetActive(false);
        });
        restartBtn.onClick.AddListener(() =>
        {
            dota101.DORestartAllById("101");
            Time.timeScale = 1F;
            pausePanel.SetActive(false);
            // Restarts the fight on the current stage through FightSceneManager after unpausing.
            FightSceneManager.Instance.Reset(DataInterface.Instance.CurrentStageId);
            AudioManager.Instance.PlayTone("UI_Click");
        });
        homeBtn.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone("UI_Click");
            Time.timeScale = 1F;
            StartSceneView.IsFirstIn = false;
            Singleton<SMSceneManager>.Instance.LoadScreen("HomeScene");
        });
        pauseBtn.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone("UI_Click");
            dota101.DORestartAllById("101");
            // A time scale of 0 also freezes every scaled-time wait and Invoke in this view until
            // another button sets it back.
            Time.timeScale = 0F;
            pausePanel.SetActive(true);
            // Moving the panel to the last sibling draws it above the rest of the view.
            pausePanel.transform.SetAsLastSibling();
        });
        playerDogName.text = GameDataUtil.GetDogName(GameData.Instance.profileDictionary["0"].CurrentBattleEquipId);
        enemyDogName.text = GameData.Instance.monsterDataDictionary[GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].MonsterID].name;

        _1PTotalBloodProgressBar.Init(DataInterface.Instance.PlayerDog.Blood, DataInterface.Instance.PlayerDog.MaxBlood, 1);
        // The third argument is 1 for the player bar and -1 for the enemy bar.
        _2PTotalBloodProgressBar.Init(DataInterface.Instance.EnemyDog.Blood, DataInterface.Instance.EnemyDog.MaxBlood, -1);

        _1PTotalBloodProgressBar.HPBarUp.fillAmount = DataInterface.Instance.PlayerDog.Blood / DataInterface.Instance.PlayerDog.MaxBlood;
        _2PTotalBloodProgressBar.HPBarUp.fillAmount = DataInterface.Instance.EnemyDog.Blood / DataInterface.Instance.EnemyDog.MaxBlood;

        playerDogHp.text = DataInterface.Instance.PlayerDog.Blood + "❤️";
        enemyDogHp.text = "❤" + DataInterface.Instance.EnemyDog.Blood;

        // The spotlights are found by child name, so renaming them in the hierarchy breaks this
        // lookup; both start hidden until a turn event arrives.
        SpotLight_PlayerDog = transform.Find("SpotLight_PlayerDog").gameObject;
        SpotLight_EnemyDog = transform.Find("SpotLight_EnemyDog").gameObject;
        SpotLight_PlayerDog.SetActive(false);
        SpotLight_EnemyDog.SetActive(false);
        // The stage's picture string is parsed as an index into BGSprite; a non-numeric value
        // makes int.Parse throw and stops the rest of InitUI.
        VSPanelImage.sprite = DataInterface.Instance.BGSprite[int.Parse(GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].picture)];

        //技能按钮：最多3个
        DataInterface.Instance.SkillButton = new List<Button>(3);
        // A hidden template button is cloned once for each skill ID that is not "-1". Each clone
        // is labelled with its ID, initialised with the skill's CdBeforeUsed, and added to
        // DataInterface.SkillButton. The template is then destroyed so only the clones remain.
        GameObject skillButton = transform.Find("SkillPanel/Button").gameObject;
        for (int i = 0; i < DataInterface.Instance.PlayerDog.SkillList.Count; i++)
        {
            if (DataInterface.Instance.PlayerDog.SkillList[i].Equals("-1"))
            {
                continue;
            }
            string skillId = DataInterface.Instance.PlayerDog.SkillList[i];
            if (skillId.Equals("-1"))
            {
                continue;
            }
            var go = Instantiate(skillButton, skillButton.transform.parent);
            go.GetComponentInChildren<Text>().text = skillId;
            go.GetComponent<SkillButton>().Init(skillId, GameData.Instance.attackDataDictionary[skillId].CdBeforeUsed, GameData.Instance.attackDataDictionary[skillId].CdBeforeUsed);
            DataInterface.Instance.SkillButton.Add(go.GetComponentInChildren<Button>(true));
        }
        Destroy(skillButton);
        VSPanel.gameObject.SetActive(true);
        // The VS panel is shown last, after the names, HP and background it displays are set.
        VSPanel.Init();
    }

    /// <summary>
    /// Each subscription here is removed in OnDisable. The dog HP events are hooked only if a dog
    /// already exists when the view is enabled; a dog assigned later is not tracked until the next
    /// enable.
    /// </summary>
    private void OnEnable()
    {
        Messenger.AddListener<BaseCharacter, Buff>("UI_AddBuff", OnUI_AddBuff);
        Messenger.AddListener<BaseCharacter, Buff, int>("UI_RefreshRoundRemain", OnUI_RefreshRoundRemain);
        Messenger.AddListener<BaseCharacter, Buff>("UI_RemoveBuff", OnUI_RemoveBuff);

        XJEventManager.Instance.AddListener("Wait", OnWait);
        XJEventManager.Instance.AddListener("Player_DealForeBuff", OnDealForeBuff);
        XJEventManager.Instance.AddListener("Enemy_DealForeBuff", OnDealForeBuff);

        if (DataInterface.Instance.PlayerDog != null)
        {
            DataInterface.Instance.PlayerDog.ChangeHPEvent += OnPlayerDogChangeHP;
        }
        if (DataInterface.Instance.EnemyDog != null)
        {
            DataInterface.Instance.EnemyDog.ChangeHPEvent += OnEnemyDogChangeHP;
        }

        XJEventManager.Instance.AddListener("GAME_WIN", OnGameWin);
        XJEventManager.Instance.AddListener("GAME_FAIL", OnGameFail);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<BaseCharacter, Buff>("UI_AddBuff", OnUI_AddBuff);
        Messenger.RemoveListener<BaseCharacter, Buff, int>("UI_RefreshRoundRemain", OnUI_RefreshRoundRemain);
        Messenger.RemoveListener<BaseCharacter, Buff>("UI_RemoveBuff", OnUI_RemoveBuff);

        XJEventManager.Instance.RemoveListener("Wait", OnWait);
        XJEventManager.Instance.RemoveListener("Player_DealForeBuff", OnDealForeBuff);
        XJEventManager.Instance.RemoveListener("Enemy_DealForeBuff", OnDealForeBuff);

        if (DataInterface.Instance.PlayerDog != null)
        {
            DataInterface.Instance.PlayerDog.ChangeHPEvent -= OnPlayerDogChangeHP;
        }
        if (DataInterface.Instance.EnemyDog != null)
        {
            DataInterface.Instance.EnemyDog.ChangeHPEvent -= OnEnemyDogChangeHP;
        }

        XJEventManager.Instance.RemoveListener("GAME_WIN", OnGameWin);
        XJEventManager.Instance.RemoveListener("GAME_FAIL", OnGameFail);
    }

    /// <summary>
    /// During a wait the spotlight moves to the side opposite CurrentTurn; OnDealForeBuff below
    /// lights the side whose turn it is.
    /// </summary>
    private void OnWait(object sender, EventArgs e)
    {
        if (DataInterface.Instance.CurrentTurn == TeamType.Player)
        {
            SpotLight_PlayerDog.SetActive(false);
            SpotLight_EnemyDog.SetActive(true);
        }
        else
        {
            SpotLight_PlayerDog.SetActive(true);
            SpotLight_EnemyDog.SetActive(false);
        }
    }

    private void OnDealForeBuff(object sender, EventArgs e)
    {
        if (DataInterface.Instance.CurrentTurn == TeamType.Player)
        {
            SpotLight_PlayerDog.SetActive(true);
            SpotLight_EnemyDog.SetActive(false);
        }
        else
        {
            SpotLight_PlayerDog.SetActive(false);
            SpotLight_EnemyDog.SetActive(true);
        }
    }

    /// <summary>
    /// Buff icons are named by buff Id, so an existing icon is reused and only its text is
    /// refreshed. A new icon is parented to the side's list and grows from zero to full size. The
    /// text shows the buff's name and roundLimit.
    /// </summary>
    private void OnUI_AddBuff(BaseCharacter baseCharacter, Buff buff)
    {
        var isOrigin = true;
        if (baseCharacter.TeamType == TeamType.Player)
        {
            for (int i = 0; i < _1PBuffList.childCount; i++)
            {
                if (_1PBuffList.GetChild(i).name.Equals(buff.buffData.Id))
                {
                    buffIcon = _1PBuffList.GetChild(i).gameObject;
                    isOrigin = false;
                }
            }
        }
        if (baseCharacter.TeamType == TeamType.Enemy)
        {
            for (int i = 0; i < _2PBuffList.childCount; i++)
            {
                if (_2PBuffList.GetChild(i).name.Equals(buff.buffData.Id))
                {
                    buffIcon = _2PBuffList.GetChild(i).gameObject;
                    isOrigin = false;
                }
            }
        }
        if (isOrigin)
        {
            buffIcon = Instantiate(BuffIconGO);
            buffIcon.name = buff.buffData.Id;
            if (baseCharacter.TeamType == TeamType.Player)
            {
                buffIcon.transform.SetParent(_1PBuffList);
            }
            if (baseCharacter.TeamType == TeamType.Enemy)
            {
                buffIcon.transform.SetParent(_2PBuffList);
            }
            buffIcon.transform.localScale = Vector3.zero;
            buffIcon.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
        }
        buffIcon.GetComponentInChildren<Text>().text = buff.buffData.name + " " + buff.buffData.roundLimit;
    }

    /// <summary>
    /// Writes the remaining rounds into every icon on that side whose name matches the buff Id and
    /// replays the scale tween to 1.
    /// </summary>
    private void OnUI_RefreshRoundRemain(BaseCharacter baseCharacter, Buff buff, int roundRemain)
    {
        if (baseCharacter.TeamType == TeamType.Player)
        {
            for (int i = 0; i < _1PBuffList.childCount; i++)
            {
                if (_1PBuffList.GetChild(i).name.Equals(buff.buffData.Id))
                {
                    _1PBuffList.GetChild(i).GetComponentInChildren<Text>().text = buff.buffData.name + " " + roundRemain;
                    _1PBuffList.GetChild(i).DOScale(1f, 0.3f).SetEase(Ease.OutBack);
                }
            }
        }
        if (baseCharacter.TeamType == TeamType.Enemy)
        {
            for (int i = 0; i < _2PBuffList.childCount; i++)
            {
                if (_2PBuffList.GetChild(i).name.Equals(buff.buffData.Id))
                {
                    _2PBuffList.GetChild(i).GetComponentInChildren<Text>().text = buff.buffData.name + " " + roundRemain;
                    _2PBuffList.GetChild(i).DOScale(1f, 0.3f).SetEase(Ease.OutBack);
                }
            }
        }
    }

    private void OnUI_RemoveBuff(BaseCharacter baseCharacter, Buff buff)
    {
        if (baseCharacter.TeamType == TeamType.Player)
        {
            for (int i = 0; i < _1PBuffList.childCount; i++)
            {
                if (_1PBuffList.GetChild(i).name.Equals(buff.buffData.Id))
                {
                    // Destroy takes effect at the end of the frame, so the child count and indices
                    // stay valid for the rest of the loop.
                    Destroy(_1PBuffList.GetChild(i).gameObject);
                }
            }
        }
        if (baseCharacter.TeamType == TeamType.Enemy)
        {
            for (int i = 0; i < _2PBuffList.childCount; i++)
            {
                if (_2PBuffList.GetChild(i).name.Equals(buff.buffData.Id))
                {
                    Destroy(_2PBuffList.GetChild(i).gameObject);
                }
            }
        }
    }

    private long mFrameCount = 0;
    private long mLastFrameTime = 0;
    /// <summary>
    /// Static and starting at 60, so the readout shows 60 fps until Fps has measured a full second.
    /// </summary>
    private static long mLastFps = 60;

    /// <summary>
    /// Red and larger below 10 fps, red below 30, orange below 60, and plain text at 60 or more.
    /// </summary>
    private void GUIFps()
    {
        if (mLastFps < 30)
        {
            if (mLastFps < 10)
            {
                GUI.Label(new Rect(10f, 0f, 130f, 100f), "<color=red><size=24>" + ((int)mLastFps) + " fps</size></color>");
            }
            else
            {
                GUI.Label(new Rect(10f, 0f, 130f, 100f), "<color=red>" + ((int)mLastFps) + " fps</color>");
            }
        }
        else
        {
            if (mLastFps >= 60)
            {
                GUI.Label(new Rect(10f, 0f, 130f, 100f), ((int)mLastFps) + " fps");
            }
            else
            {
                GUI.Label(new Rect(10f, 0f, 130f, 100f), "<color=#D27F33>" + (int)mLastFps + " fps</color>");
            }
        }
    }

    private long nCurTime = 0;
    private long fps = 0;

    /// <summary>
    /// Counts frames and, once at least 1000 ms have passed, divides the frame count by the elapsed
    /// seconds. For example, 45 frames over 1500 ms give 45 / 1.5 = 30. The first call only sets
    /// the start time.
    /// </summary>
    private void Fps()
    {
        mFrameCount++;
        nCurTime = TickToMilliSec(System.DateTime.Now.Ticks);
        if (mLastFrameTime == 0)
        {
            mLastFrameTime = TickToMilliSec(System.DateTime.Now.Ticks);
        }
        if ((nCurTime - mLastFrameTime) >= 1000)
        {
            fps = (long)(mFrameCount * 1.0f / ((nCurTime - mLastFrameTime) / 1000.0f));
            mLastFps = fps;
            mFrameCount = 0;
            mLastFrameTime = nCurTime;
        }
    }

    /// <summary>
    /// DateTime ticks are 100 nanoseconds, so 10,000 ticks make one millisecond.
    /// </summary>
    public static long TickToMilliSec(long tick)
    {
        return tick / 10000;
    }
}
