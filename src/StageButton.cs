/*
 * Each button shows the stage at index buttonCount × page + its sibling index in the stage list.
 * Init caches components and sprites, builds a looping pulse tween and leaves it paused.
 * Reset(page) then picks one of four looks: hidden past the end of the list, blue for cleared,
 * pulsing green for the next playable stage, or gray for locked. A click stores the stage Id and
 * loads FightScene. Progress is compared by parsing Ids as integers against profile "0"'s
 * MainMissionProgress.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

/// <summary>
/// 负责设置主线关卡按钮的状态
/// </summary>
public class StageButton : MonoBehaviour
{
    private int modIndex;
    private int buttonCount;
    private int page;

    private Image image;
    private Button button;
    private Text text;
    private GameObject effect;
    Color darkBlue = new Color(0.12f, 0.31f, 0.85f);

    private Sprite gray;
    private Sprite green;
    private Sprite blue;
    private DG.Tweening.Tweener tween;
    List<StageData> stageList;

    public void Init()
    {
        stageList = GameData.Instance.stageDataList;
        // The paging math assumes every child of the parent is a stage button. Example: 10
        // children, page 2, sibling 3 gives index 23, labelled "24".
        modIndex = this.transform.GetSiblingIndex();
        buttonCount = this.transform.parent.childCount;
        tween = transform.DOScale(1.2f, 0.34f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        // Keeping the tween alive lets Reset rewind and replay it for as long as the button
        // exists.
        tween.SetAutoKill(false);
        // Rewind returns the scale to its start and pauses, so nothing pulses until Reset marks a
        // button green.
        tween.Rewind();
        image = GetComponent<Image>();
        button = GetComponent<Button>();
        text = GetComponentInChildren<Text>();
        effect = transform.Find("Jiesuo").gameObject;
        gray = DataInterface.Instance.StageLockIcon[0];
        green = DataInterface.Instance.StageLockIcon[1];
        blue = DataInterface.Instance.StageLockIcon[2];

        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(delegate()
        {
            AudioManager.Instance.PlayTone("UI_Click");
            // Uses the page from the most recent Reset.
            DataInterface.Instance.CurrentStageId = stageList[buttonCount * page + modIndex].Id;
            Singleton<SMSceneManager>.Instance.LoadScreen("FightScene");
        });
        effect.SetActive(false);
    }

    public void Reset(int Page)
    {
        // Every Reset stops the pulse first, so only the button chosen as next stage pulses again.
        tween.Rewind();
        page = Page;
        if (buttonCount * Page + modIndex >= stageList.Count)
        {
            image.enabled = false;
            text.text = string.Empty;
            effect.SetActive(false);
        }
        else
        {
            // Both values are parsed as integers, so a non-numeric Id throws. An Id above the
            // progress is not cleared yet.
            if (int.Parse(stageList[buttonCount * Page + modIndex].Id) > int.Parse(GameData.Instance.profileDictionary["0"].MainMissionProgress))
            {
                // With progress "-1", only list index 0 is playable.
                if (GameData.Instance.profileDictionary["0"].MainMissionProgress.Equals("-1"))//解锁第一关
                {
                    if (buttonCount * Page + modIndex == 0)
                    {
                        image.enabled = true;
                        image.sprite = green;
                        image.raycastTarget = true;
                        text.text = (buttonCount * Page + modIndex + 1) + string.Empty;
                        text.color = darkBlue;
                        effect.SetActive(true);
                        tween.Play();
                    }
                    else
                    {
                        image.enabled = true;
                        image.sprite = gray;
                        image.raycastTarget = false;
                        text.text = string.Empty;
                        effect.SetActive(false);
                    }
                }
                else
                {
                    // Among uncleared stages, only the one the last cleared stage names as
                    // NextLevel is playable.
                    if (stageList[buttonCount * Page + modIndex].Id.Equals(GameData.Instance.stageDataDictionary[GameData.Instance.profileDictionary["0"].MainMissionProgress].NextLevel))
                    {
                        image.enabled = true;
                        image.sprite = green;
                        image.raycastTarget = true;
                        text.text = (buttonCount * Page + modIndex + 1) + string.Empty;
                        text.color = darkBlue;
                        effect.SetActive(true);
                        tween.Play();
                    }
                    else
                    {
                        image.enabled = true;
                        image.sprite = gray;
                        image.raycastTarget = false;
                        text.text = string.Empty;
                        effect.SetActive(false);
                    }
                }
            }
            else
            {
                // A cleared stage stays clickable and shows its effect, but does not pulse.
                image.enabled = true;
                image.sprite = blue;
                image.raycastTarget = true;
                text.text = (buttonCount * Page + modIndex + 1) + string.Empty;
                text.color = Color.white;
                effect.SetActive(true);
            }
        }
    }
}
