/*
 * One battle skill button. Init stores the skill id and the current and maximum cooldown, sets the
 * icon and wires the click to broadcast "SkillChosen" with this button's instance id. Every skill
 * button hears that broadcast, and only the one whose id matches shows its red point. When the
 * player dog's WillAttackEvent carries this id, the cooldown restarts at its maximum. Update
 * counts down only after both Init and the "GameStart" message.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;
using DG.Tweening;

/// <summary>
/// 用于控制技能按钮
/// </summary>
public class SkillButton : MonoBehaviour
{
    public Button button;
    public Image circleMask;
    public Text cdText;
    public GameObject redPoint;
    public Image bgImage;

    private float cDMax;
    public float CurrentCD;
    private string skillId;

    private bool hasInit;
    private bool battleStart;

    private int instanceId;
    public int InstanceID { get { return instanceId; } }

    void Start()
    {
        
    }

    void OnEnable()
    {
        Messenger.AddListener<string, int>("SkillChosen", OnSkillChoosen);
        // If PlayerDog is null when this button is enabled, it gets no attack events until it is
        // enabled again.
        if (DataInterface.Instance.PlayerDog != null)
            DataInterface.Instance.PlayerDog.WillAttackEvent += OnWillAttack;
        Messenger.AddListener("GameStart", OnGameStart);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<string, int>("SkillChosen", OnSkillChoosen);
        if (DataInterface.Instance.PlayerDog != null)
            DataInterface.Instance.PlayerDog.WillAttackEvent -= OnWillAttack;
        Messenger.RemoveListener("GameStart", OnGameStart);
    }

    public void Init(string SkillId, float CurrentCD, float CDMax)
    {
        cDMax = CDMax;
        this.CurrentCD = CurrentCD;
        skillId = SkillId;
        // The instance id tells apart buttons that share a skill id, so only the clicked one
        // reacts.
        instanceId = GetInstanceID();

        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(OnSkillChoosen);
        button.enabled = true;

        cdText.text = CurrentCD.ToString("F0");
        redPoint.SetActive(false);

        hasInit = true;

        string bgImageName = GameData.Instance.attackDataDictionary[skillId].PropIcon;
        bgImage.sprite = DataInterface.Instance.SkillIconSpriteDic[bgImageName];
        // The skill with id "1000" keeps its data but hides its button.
        if (SkillId.Equals("1000")) gameObject.SetActive(false);
    }

    void OnGameStart()
    {
        battleStart = true;
    }

    void OnSkillChoosen()
    {
        Messenger.Broadcast<string, int>("SkillChosen", skillId, instanceId);
    }

    void OnWillAttack(object sender,int instanceID)
    {
        redPoint.SetActive(false);
        //被选中的技能，攻击开始，转为灰色
        if (instanceId == instanceID) CurrentCD = cDMax;
    }

    void OnSkillChoosen(string skillId,int instanceID)
    {
        if (instanceId != instanceID)
        {
            redPoint.SetActive(false);
            return;
        }
        redPoint.SetActive(true);
    }


    void Update()
    {
        if (!hasInit) return;
        if (!battleStart) return;
        // Counts down only after both Init and the "GameStart" message have arrived.
        CurrentCD -= Time.smoothDeltaTime;

        // Clicks are allowed only once the countdown passes below zero, after which it is held at
        // 0.
        if (CurrentCD < 0)
        {
            CurrentCD = 0;
            button.interactable = true;                       
        }
        else
        {
            button.interactable = false;
        }

        // The tiny term keeps a zero cDMax from dividing by zero. The mask fills at 1 and empties
        // to 0.
        circleMask.fillAmount = CurrentCD / (cDMax + 0.000000001f);

        // Rounds up. Example: 2.3 gives (int)3.2999 = 3, 2.0 gives 2, and 0.0001 still shows 1.
        if (CurrentCD != 0) cdText.text = ((int)(CurrentCD + 0.9999f)).ToString();
        else cdText.text = string.Empty;
    }
}
