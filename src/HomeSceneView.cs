/*
 * Defines the main menu context and its view. InitOnce stretches the background to the screen
 * aspect, finds the buttons, caches profile "0" and the part list, skins the main character and
 * wires each button. It also lights the red point when a part qualifies. OnEnter and OnResume
 * refresh the coins and equipped name and show the character; OnPause and OnExit hide it. Pressing
 * Escape opens the quit prompt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class HomeSceneMainMenuContext : BaseContext
{
    public HomeSceneMainMenuContext()
        : base(new UIType("View/HomeScene/HomeSceneView"))
    {
    }
}

public class HomeSceneView : BaseView
{
    public static HomeSceneView Instance;

    Button settingButton;
    Button variationButton;
    Button fightButton;
    Button rankingButton;
    Button ExpCostBtn;
    Button AdsCostBtn;

    GameObject GoldCoin;

    private Profile profile;
    public GameObject MainRole;
    public Text BattleEquipName;
    public GameObject RedPoint;

    List<PartEquipData> partTest;

    string coins;

    public GameObject bg;
    public Transform topBtn;

    public string Coins
    {
        get
        {
            return coins;
        }
        set
        {
            coins = value;
        }
    }


    #region //生命周期
    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }

    void Update()
    {
        // If the quit prompt is already on top, Escape does nothing. If settings is on top, it is
        // popped first, so the quit prompt replaces settings instead of stacking on it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            System.Type contextType = Singleton<ContextManager>.Instance.PeekOrNull().GetType();
            if (contextType != typeof(QuitGameContext))
            {
                if (contextType == typeof(SettingContext))
                {
                    Singleton<ContextManager>.Instance.Pop();
                    Debug.Log("退出");
                }
                Singleton<ContextManager>.Instance.Push(new QuitGameContext());
            }
        }
    }

    #endregion

    #region//界面加载处理
    public override void InitOnce(BaseContext context)
    {
        ScreenAspect();
        // Setting, Ranking and ExpCost are looked up under topBtn, while Variation and Fight are
        // found directly under this view.
        settingButton = topBtn.transform.Find("Setting").GetComponent<Button>();
        variationButton = transform.Find("Variation").GetComponent<Button>();
        fightButton = transform.Find("Fight").GetComponent<Button>();
        rankingButton = topBtn.transform.Find("Ranking").GetComponent<Button>();
        GoldCoin = transform.Find("Top/bg/Image/Coins").gameObject;
        ExpCostBtn = topBtn.transform.Find("ExpCost").GetComponent<Button>();


        // The profile and part list are cached once here, and later handlers use these references.
        profile = GameData.Instance.profileDictionary["0"];
        partTest = GameData.Instance.partEquipDataList;
        MainRole.transform.GetChild(0).GetComponent<DogSkin>().SetSkin(profile.CurrentBattleEquipId, false);
        MainRole.transform.position = ExtensionMethods.ResetZ(MainRole.transform.position);

        OnClickButton();
        InitRedPoint();
    }

    public override void OnEnter(BaseContext context) {
        base.OnEnter(context);
        GoldCoin.GetComponent<CoinsDisplay>().Refresh();
        BattleEquipName.text = GameDataUtil.GetDogName(profile.CurrentBattleEquipId);

        MainRole.SetActive(true);

        // When no part has lit the red point and StartSceneView says this is not the first entry,
        // entering the menu goes straight on to stage selection.
        if (!RedPoint.activeSelf)
        {
            if(!StartSceneView.IsFirstIn) {
                Singleton<ContextManager>.Instance.Push(new StageChooseContext());
            }
        }
    }

    public override void OnExit(BaseContext context) {
        base.OnExit(context);
        MainRole.SetActive(false);
    }
    public override void OnPause(BaseContext context) {
        base.OnPause(context);
        MainRole.SetActive(false);
    }

    public override void OnResume(BaseContext context) {
        base.OnResume(context);
        GoldCoin.GetComponent<CoinsDisplay>().Refresh();
        BattleEquipName.text = GameDataUtil.GetDogName(profile.CurrentBattleEquipId);
        MainRole.SetActive(true);
    }

    #endregion


    #region//按钮对应功能

    private void OnClickButton()
    {
        settingButton.onClick.AddListener(Setting);
        variationButton.onClick.AddListener(Variation);
        fightButton.onClick.AddListener(Fight);
        rankingButton.onClick.AddListener(Ranking);
        ExpCostBtn.onClick.AddListener(Exp);
    }

    private void Setting()
    {
        AudioManager.Instance.PlayTone("UI_Click");
        Singleton<ContextManager>.Instance.Push(new SettingContext());
    }

    private void Variation()
    {
        AudioManager.Instance.PlayTone("UI_Click");
        Singleton<ContextManager>.Instance.Push(new VariationContext());
        // Opening the variation screen clears the marker. In this view, only InitRedPoint turns it
        // back on.
        RedPoint.SetActive(false);
    }

    private void Fight()
    {
        AudioManager.Instance.PlayTone("UI_Click");
        Singleton<ContextManager>.Instance.Push(new StageChooseContext());
    }

    private void Ranking()
    {
        AudioManager.Instance.PlayTone("UI_Click");
        PluginManager.Instance.ShowLeaderBoard();
    }


    private void Exp()
    {
        AudioManager.Instance.PlayTone("UI_Click");
        Singleton<ContextManager>.Instance.Push(new GetExpContext());
    }

    #endregion

    #region //红点
    /// <summary>
    /// Lights RedPoint if any part is unlocked but not flagged Refresh. It never turns the point
    /// off.
    /// </summary>
    public void InitRedPoint()
    {
        PartEquipData[] _partEquipDataList = partTest.ToArray();
        foreach (PartEquipData item in _partEquipDataList)
        {
            if (item.UnLock && !item.Refresh)
            {
                RedPoint.SetActive(true);
            }
        }
    }
    #endregion

    private void ScreenAspect()
    {
        // Scales the background's x linearly with the camera aspect. At 16:9 the aspect is about
        // 1.778, giving 0.56325 * 1.778 - 0.0035 ≈ 0.998. At 2:1 the result is about 1.123.
        bg.transform.localScale = new Vector3(0.56325f * Camera.main.aspect - 0.0035f, 1f, 1f);
    }
}
