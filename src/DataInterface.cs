/*
 * Holds battle-wide state on one scriptable object that other code reaches through the static
 * Instance, which Init sets. Init also loads the fight candidate list from PlayerPrefs and builds
 * name-to-sprite lookup tables. Setting CurrentBattleState stores the value and then posts an
 * XJEventManager notification named after the state's ToString(), so listeners subscribe by state
 * name. FightCandidateConfig keeps a list of string ids in PlayerPrefs through PlayerPrefsX.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZendaRa;
using UnityEngine.UI;

public class DataInterface : XJScriptableObject
{
    public static DataInterface Instance;

    public string HeadID;
    public string BodyID;
    public string LegID;
    public string ToothID;//ToothID
    [SerializeField]
    protected CurrentBattleState currentBattleState;
    public TeamType CurrentTurn;//let left team first
    public PlayerDog PlayerDog;
    public EnemyDog EnemyDog;
    public List<Button> SkillButton;
    public float AttackChooseRemainTime;
    public GameMode CurrentGameMode;
    public float BattleRhythm;
    public string CurrentStageId;
    public int EndlessTotalFuck;

    public StageDifficulty chapterDifficulty;

    public GameObject[] BGPrefab;

    public FightCandidateConfig fightCandidateConfig;
    public Sprite[] AllPartSprite;
    [HideInInspector]
    public Dictionary<string, Sprite> AllPartSpriteDic;
    public Sprite[] SkillIconSprite;
    [HideInInspector]
    public Dictionary<string, Sprite> SkillIconSpriteDic;
    public Sprite[] PartIconSprite;
    [HideInInspector]
    public Dictionary<string, Sprite> PartIconSpriteDic;

    public Sprite[] StageLockIcon;

    public Sprite[] BGSprite;

    public override void Init()
    {
        base.Init();
        // Instance is published before the rest of Init runs, and code such as PlayerDog reads
        // shared state through it.
        Instance = this;
        fightCandidateConfig.Init();
        // Each lookup is keyed by sprite name. It stays null when its array is empty, and two
        // sprites with the same name make ToDictionary throw.
        if (AllPartSprite.Length > 0)
        {
            AllPartSpriteDic = AllPartSprite.ToList().ToDictionary(dd => dd.name, dd => dd);
        }
        if (SkillIconSprite.Length > 0)
        {
            SkillIconSpriteDic = SkillIconSprite.ToList().ToDictionary(dd => dd.name, dd => dd);
        }
        if (PartIconSprite.Length > 0)
        {
            PartIconSpriteDic = PartIconSprite.ToList().ToDictionary(dd => dd.name, dd => dd);
        }
    }

    /// <summary>
    /// 发送战斗状态
    /// </summary>
    public CurrentBattleState CurrentBattleState
    {
        set
        {
            currentBattleState = value;
            // The notification is posted after the field is assigned, so a listener that reads
            // CurrentBattleState sees the new value.
            Singleton<XJEventManager>.Instance.PostNotification(value.ToString(), this.GetCallStack(), EventArgs.Empty);
        }
        get
        {
            return currentBattleState;
        }
    }
}

[Serializable]
public class FightCandidateConfig
{
    [SerializeField]
    List<string> fightCandidateList;
    /// <summary>
    /// This is the PlayerPrefs key under which the list is saved as a string array.
    /// </summary>
    string pKey = "FightCandidateConfigKey";
    public List<string> FightCandidateList
    {
        set
        {
            fightCandidateList = value;
            // Only assigning the whole list saves it. Changing the list returned by the getter
            // does not reach PlayerPrefs.
            PlayerPrefsX.SetStringArray(pKey, fightCandidateList.ToArray());
        }
        get
        {
            return fightCandidateList;
        }
    }

    public void Init()
    {
        if (PlayerPrefs.HasKey(pKey))
        {
            // Loading clears the serialized list first and skips empty strings, so the result
            // holds exactly the saved non-empty entries.
            fightCandidateList.Clear();
            string[] fight = PlayerPrefsX.GetStringArray(pKey);
            for (int i = 0; i < fight.Length; i++)
            {
                if (fight[i] != string.Empty)
                {
                    fightCandidateList.Add(fight[i]);
                }
            }
        }
        else
        {
            // On first run four entries are saved, "100" and three "-1", but only "100" is kept in
            // memory. On a later Init all four load back, because only empty strings are skipped.
            PlayerPrefsX.SetStringArray(pKey, new string[] { "100", "-1", "-1", "-1" });
            fightCandidateList.Clear();
            fightCandidateList.Add("100");
        }
    }
}
