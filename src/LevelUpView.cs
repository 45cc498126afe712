/*
 * Shows the experience gained after a battle. The context stores the gain in a static field;
 * InitOnce copies it and starts LevelUp. LevelUp records the old level and progress, then calls
 * GetBattleReward, which adds the experience, unlocks parts and updates gold on profile "0". It
 * then animates the bar to the new progress, and two seconds later swaps the bar for one icon per
 * newly unlocked part. Exiting destroys the view and restarts the home music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;
using DG.Tweening;
using System;

public class LevelUpViewContext : BaseContext {
    /// <summary>
    /// Kept static so the view can read it in InitOnce; each new context overwrites it.
    /// </summary>
    public static int exp;
    public LevelUpViewContext(int exp)
        : base(new UIType("View/HomeScene/LevelUpView")) {
        LevelUpViewContext.exp = exp;
    }
}

public class LevelUpView : BaseView {

    public Button yes;
    public Text levelText;
    public GameObject ExpMax;
    public GameObject ExpObject;
    public static LevelUpView instance;
    public GameObject partGO;

    public Action levelUp;
    private int exp;

    void Start() {
        instance = this;
    }

    public override void InitOnce(BaseContext context) {
        base.InitOnce(context);

        exp = LevelUpViewContext.exp;

        yes.onClick.AddListener(() => {
            AudioManager.Instance.PlayTone("UI_Click");
            Singleton<ContextManager>.Instance.Pop();
        });

        StartCoroutine(LevelUp());
    }

    private IEnumerator LevelUp() {
        int Exp_Old = GameData.Instance.profileDictionary["0"].Exp;
        int Lv_old = GetLvByExp(Exp_Old);
        float starPersent = 0f;

        levelText.text = "level " + Lv_old;

        //上一个等级的位置
        int Old_exp_ID = 0;
        // Despite its name, Old_exp_ID holds the threshold Exp of the first level at or above the
        // old exp. It stays 0 when the list is empty or when no threshold reaches the old exp.
        if (GameData.Instance.levelDataList.Count != 0)
        {
            for (int i = 0; i < GameData.Instance.levelDataList.Count; i++)
            {
                if (Exp_Old <= GameData.Instance.levelDataList[i].Exp)
                {
                    Old_exp_ID = GameData.Instance.levelDataDictionary[GameData.Instance.levelDataList[i].ID].Exp;
                    break;
                }
            }
        }
        // Fraction of the way through the current level, e.g. thresholds 100 and 300 with exp 150
        // give 50/200 = 0.25. The last level has no next threshold, so its fraction is 0.
        starPersent = Lv_old < GameData.Instance.levelDataList.Count ? (float)(Exp_Old - GameData.Instance.levelDataList[Lv_old - 1].Exp) / (float)(GameData.Instance.levelDataList[Lv_old].Exp - GameData.Instance.levelDataList[Lv_old - 1].Exp) : 0f;

        int goldReward;
        List<string> partReward;
        GetBattleReward(out goldReward, out partReward);

        int Exp_New = GameData.Instance.profileDictionary["0"].Exp;
        int Lv_new = GameDataUtil.GetLvByExp(Exp_New);

        // Same fraction as starPersent, but for the new exp. Both formulas treat entry Lv - 1 as
        // that level's threshold and entry Lv as the next one, so list index i must belong to
        // level i + 1.
        float endPersent = Lv_new < GameData.Instance.levelDataList.Count ? (float)(Exp_New - GameData.Instance.levelDataList[Lv_new - 1].Exp) / (float)(GameData.Instance.levelDataList[Lv_new].Exp - GameData.Instance.levelDataList[Lv_new - 1].Exp) : 0f;
        //新位置
        int New_exp_ID = 0;
        for (int i = 0; i < GameData.Instance.levelDataList.Count; i++)
        {
            if (Exp_New <= GameData.Instance.levelDataList[i].Exp)
            {
                New_exp_ID = GameData.Instance.levelDataDictionary[GameData.Instance.levelDataList[i].ID].Exp;
                break;
            }
        }
        // 强行隐藏经验顶满显示
        ExpMax.SetActive(false);
        // A zero Old_exp_ID makes the bar start at a fixed 0.111111 instead of the computed
        // fraction. The bar is given the number of levels gained, the start and end fractions, a
        // 1.5 second duration and the levelUp action.
        if (Old_exp_ID == 0)
        {
            ExpObject.transform.GetComponent<ExpProgressBar>().InitAndPlay(Lv_new - Lv_old, 0.111111f, endPersent, 1.5f, levelUp);
        }
        else
        {
            ExpObject.transform.GetComponent<ExpProgressBar>().InitAndPlay(Lv_new - Lv_old, starPersent, endPersent, 1.5f, levelUp);
        }
        // 220620 experience or more turns the full marker back on after it was hidden above.
        if (IsExpFull(Exp_New))
        {
            ExpMax.SetActive(true);
        }

        // The label switches to the new level 0.5 s in. Rewards wait until 2 s, by which time the
        // bar's 1.5 s run has finished.
        yield return new WaitForSeconds(0.5f);
        levelText.text = "level " + Lv_new;
        yield return new WaitForSeconds(1.5f);
        if (partReward.Count > 0) {
            // DOBlendableScaleBy adds -0.9 on each axis over 0.3 s, so a bar at scale 1 heads
            // toward 0.1. The bar is hidden after 0.1 s, before the shrink ends.
            Tweener t = ExpObject.transform.DOBlendableScaleBy(new Vector3(-0.9f, -0.9f, -0.9f), 0.3f);
            t.SetAutoKill(false);
            yield return new WaitForSeconds(0.1f);
            ExpObject.gameObject.SetActive(false);
        }
        if (partReward.Count > 0)
        {
            for (int i = 0; i < partReward.Count; i++)
            {
                try
                {
                    // The template is activated before cloning so that each clone starts active.
                    // The line after the loop hides the template again, leaving only the clones
                    // visible.
                    partGO.SetActive(true);
                    GameObject SpawnGo = Instantiate(partGO, partGO.transform.parent).gameObject;

                    SpawnGo.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = DataInterface.Instance.PartIconSpriteDic[GameData.Instance.partEquipDataDictionary[partReward[i]].iconName];
                    SpawnGo.transform.DOBlendableScaleBy(new Vector3(0.5f, 0.5f, 0.5f), 0.3f);
                }
                catch (Exception ex)
                {
                    // A missing part or icon key is logged with the part id, and the loop
                    // continues with the next reward.
                    Debug.Log(ex.Message + "      " + partReward[i]);
                }
            }
        }
        partGO.SetActive(false);
    }


    public bool IsExpFull(int exp)
    {
        if (exp >= 220620)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the Lv of the entry just before the first threshold above Exp. With thresholds 0,
    /// 100 and 300, an exp of 150 stops at index 2 and returns index 1's level. An exp at or past
    /// the last threshold gives the last level, and zero or less gives 1. A positive exp below the
    /// first threshold reaches index -1 and throws.
    /// </summary>
    public int GetLvByExp(int Exp)
    {
        if (Exp <= 0)
        {
            return 1;
        }
        for (int i = 0; i < GameData.Instance.levelDataList.Count; i++)
        {
            if (Exp < GameData.Instance.levelDataList[i].Exp)
            {
                return GameData.Instance.levelDataDictionary[GameData.Instance.levelDataList[i - 1].ID].Lv;
            }
        }
        return GameData.Instance.levelDataList[GameData.Instance.levelDataList.Count-1].Lv;
    }

    public override void OnEnter(BaseContext context) {
        base.OnEnter(context);
        gameObject.SetActive(true);
    }

    public override void OnExit(BaseContext context) {
        base.OnExit(context);
        Destroy(gameObject);
        AudioManager.Instance.PlayMusic("homebg");
    }
    public override void OnPause(BaseContext context) {
        base.OnPause(context);
    }

    public override void OnResume(BaseContext context) {
        base.OnResume(context);
    }

    /// <summary>
    /// Applies the battle to profile "0" by adding the exp, then taking the Part of each level
    /// gained. For example, going from level 3 to 5 reads entries 3 and 4. A part that is already
    /// unlocked adds its price to gold; otherwise it is unlocked and listed as a reward.
    /// </summary>
    public void GetBattleReward(out int goldReward, out List<string> partReward) {
        int oldLv = GameDataUtil.GetLvByExp(GameData.Instance.profileDictionary["0"].Exp);
        GameData.Instance.profileDictionary["0"].Exp += exp;
        int newLv = GameDataUtil.GetLvByExp(GameData.Instance.profileDictionary["0"].Exp);
        int deltaLv = newLv - oldLv;
        partReward = new List<string>();
        // goldReward starts at the current gold balance and gains the price of each part already
        // owned; it is stored back as the profile gold at the end.
        goldReward = GameData.Instance.profileDictionary["0"].Gold;
        string equipId;

        if (deltaLv != 0)
        {
            for (int i = oldLv + 1; i < newLv + 1; i++)
            {
                equipId = GameData.Instance.levelDataList[i - 1].Part;
                try
                {
                    if (GameData.Instance.partEquipDataDictionary[equipId].UnLock)
                    {
                        goldReward += GameData.Instance.partEquipDataDictionary[equipId].price;
                    }
                    else
                    {
                        partReward.Add(equipId);
                        GameData.Instance.partEquipDataDictionary[equipId].UnLock = true;
                    }
                }
                catch (Exception ex)
                {
                    Debug.Log(ex.Message + "      " + equipId);
                }
            }
        }

        // The stage's own EquipReward, unless it is "-1", is handled like a level part. This
        // lookup has no try, so an unknown stage or part id throws before the gold is stored.
        equipId = GameData.Instance.stageDataDictionary[DataInterface.Instance.CurrentStageId].EquipReward;
        if (!equipId.Equals("-1"))
        {
            if (GameData.Instance.partEquipDataDictionary[equipId].UnLock)
            {
                goldReward += GameData.Instance.partEquipDataDictionary[equipId].price;
            }
            else
            {
                partReward.Add(equipId);
                GameData.Instance.partEquipDataDictionary[equipId].UnLock = true;
            }
        }

        partReward.RemoveRepeatObj();
        GameData.Instance.profileDictionary["0"].Gold = goldReward;
    }
}
