using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class VariationContext : BaseContext
{
    public VariationContext()
        : base(new UIType("View/HomeScene/VariationView"))
    {
    }
}

/// <summary>
/// Lists every part as a PartEquipPortButton; clicking one makes it CurrentEquipData and shows its price, and
/// confirm equips it in place of the equipped part of the same type.
/// </summary>
public class VariationView : BaseView
{
    public static VariationView Instance;
    public static PartEquipData CurrentEquipData;

    public PartEquipPortButton partButton;
    public DogSkin preview;
    public Text GoldText;

    private Button confirm;
    private Button close;
    private int goldCoins;
    private Profile profile;

    /// <summary>
    /// The price of the chosen part, shown on the view.
    /// </summary>
    public int GoldCoins
    {
        get
        {
            return goldCoins;
        }
        set
        {
            goldCoins = value;
            GoldText.text = value.ToString();
        }
    }

    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }

    public override void InitOnce(BaseContext context)
    {
        base.InitOnce(context);
        CurrentEquipData = null;
        profile = GameData.Instance.profileDictionary["0"];
        confirm = transform.Find("Confirm").GetComponent<Button>();
        close = transform.Find("Back").GetComponent<Button>();

        // One button per part, cloned from the template beside it; the template itself goes.
        foreach (PartEquipData part in GameData.Instance.partEquipDataList)
        {
            PartEquipPortButton button = Instantiate(partButton, partButton.transform.parent);
            button.name = part.Id;
            button.Init(part.Id);
        }
        Destroy(partButton.gameObject);
        preview.SetSkin(profile.CurrentBattleEquipId, false);

        confirm.onClick.AddListener(Confirm);
        close.onClick.AddListener(() => {
            AudioManager.Instance.PlayTone("UI_Click");
            Singleton<ContextManager>.Instance.Pop();
        });
    }

    /// <summary>
    /// Applies the chosen part when it is unlocked and profile "0" has GoldCoins gold. The first variation of a part
    /// adds its bonus pre to the stat that eff names.
    /// </summary>
    void Confirm()
    {
        AudioManager.Instance.PlayTone("UI_Click");
        PartEquipData part = CurrentEquipData;
        if (part == null || !part.UnLock || profile.Gold < GoldCoins)
        {
            return;
        }
        profile.Gold -= GoldCoins;
        string[] equipped = profile.CurrentBattleEquipId.ToArray();
        int slot = System.Array.FindIndex(equipped, id => GameData.Instance.partEquipDataDictionary[id].type == part.type);
        if (slot >= 0)
        {
            equipped[slot] = part.Id;
        }
        else
        {
            equipped = equipped.Concat(new[] { part.Id }).ToArray();
        }
        profile.CurrentBattleEquipId = equipped;
        if (!part.Refresh)
        {
            switch (part.eff)
            {
                case 1:
                    profile.ATK += part.pre;
                    break;
                case 2:
                    profile.DEF += part.pre;
                    break;
                case 3:
                    profile.HP += part.pre;
                    break;
                case 4:
                    profile.DOG += part.pre;
                    break;
            }
            part.Refresh = true;
        }
        preview.SetSkin(profile.CurrentBattleEquipId, false);
        foreach (PartEquipPortButton button in GetComponentsInChildren<PartEquipPortButton>())
        {
            button.ShowStar();
            button.ShowNew();
        }
    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
        gameObject.SetActive(true);
    }

    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        Destroy(gameObject);
    }

    public override void OnPause(BaseContext context)
    {
        base.OnPause(context);
    }

    public override void OnResume(BaseContext context)
    {
        base.OnResume(context);
    }
}
