/*
 * Stage-selection screen that pages through the stage list. InitOnce scales the background, works
 * out the last page, initialises every StageButton and wires the quit and arrow buttons. OnEnter
 * opens on the page holding the next stage to play, then refreshes the coin display, the buttons
 * and the arrow states. Each arrow moves the page within range, resets all buttons and restarts
 * the tween with id "120".
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class StageChooseView : BaseView
{
    int2 pageRange;
    int page;

    StageButton[] stageButton;
    public Transform BG;
    public Image leftImg;
    public Image rightImg;
    public Button leftBtn;
    public Button rightBtn;
    public Button quit;
    public GameObject gold;
    public DOTweenAnimation dota120;
    public override void InitOnce(ZendaRa.BaseContext context)
    {

        ScreenAspect();
        // Example: 25 stages with 10 Panel children gives (25 − 1) / 10 = 2, so pages run 0 to 2.
        pageRange = new int2(0, (GameData.Instance.stageDataList.Count - 1) / base.transform.Find("Panel").childCount);

        // Without includeInactive, only stage buttons active at this moment are collected.
        stageButton = this.GetComponentsInChildren<StageButton>();
        quit.onClick.AddListener(delegate() 
        {
            AudioManager.Instance.PlayTone("UI_Click");
            Singleton<ContextManager>.Instance.Pop();
        });

        for (int i = 0; i < stageButton.Length; i++)
        {
            stageButton[i].Init();
        }

        leftBtn.onClick.AddListener(delegate()
        {
            // The arrow state is rechecked only when the page moves, but the buttons are reset on
            // every press.
            if (page > pageRange.x)
            {
                page--;
                ButtonEnableDetect();
            }
            ResetAllStageButton();
            dota120.DORestartById("120");
            ZendaRa.AudioManager.Instance.PlayTone("UI_Click");
        });

        rightBtn.onClick.AddListener(delegate()
        {
            if (page < pageRange.y)
            {
                page++;
                ButtonEnableDetect();
            }
            ResetAllStageButton();
            dota120.DORestartById("120");
            ZendaRa.AudioManager.Instance.PlayTone("UI_Click");
        });

        dota120.DORestartById("120");
    }

    void ScreenAspect()
    {
        // The width scale grows linearly with the camera aspect. Example: 1.7778 gives 0.56325 ×
        // 1.7778 − 0.0035 ≈ 0.998.
        BG.localScale = new Vector3(0.56325f * Camera.main.aspect - 0.0035f, 1, 1);
    }


    void ResetAllStageButton()
    {
        for (int index = 0; index < stageButton.Length; index++)
        {
            stageButton[index].Reset(page);
        }
    }

    void ButtonEnableDetect()
    {
        // Each arrow is hidden and disabled at its end of the range. With a single page, both are
        // off.
        if (page == pageRange.x) 
        {
            leftImg.enabled = false;
            leftBtn.interactable = false;
        } 
        else {
            leftImg.enabled = true;
            leftBtn.interactable = true;
        }
        if (page == pageRange.y)
        {
            rightImg.enabled = false;
            rightBtn.interactable = false;
        }
        else{
            rightImg.enabled = true;
            rightBtn.interactable = true;
        }
        
    }



    public override void OnEnter(ZendaRa.BaseContext context)
    {
        base.OnEnter(context);
        base.gameObject.SetActive(true);

        int i = 0;

        // With progress "-1", the screen opens on the first page.
        if (GameData.Instance.profileDictionary["0"].MainMissionProgress.Equals("-1"))
        {
            page = 0;
        }
        else
        {
            for (int j = 0; j < GameData.Instance.stageDataList.Count; j++)
            {
                // Finds the list index of the stage that follows the last cleared one. If none
                // matches, i stays 0.
                if (GameData.Instance.stageDataDictionary[GameData.Instance.profileDictionary["0"].MainMissionProgress].NextLevel.Equals(GameData.Instance.stageDataList[j].Id))
                {
                    i = j;
                    break;
                }
            }

            // Example: next stage at index 23 with 10 buttons opens page 2.
            page = i / stageButton.Length;
        }
        

        gold.GetComponent<CoinsDisplay>().Refresh();
        ResetAllStageButton();
        ButtonEnableDetect();
    }

    public override void OnExit(ZendaRa.BaseContext context)
    {
        base.OnExit(context);
        base.gameObject.SetActive(false);
    }

    public override void OnPause(ZendaRa.BaseContext context)
    {
        base.OnPause(context);
    }

    public override void OnResume(ZendaRa.BaseContext context)
    {
        base.OnResume(context);
        base.gameObject.SetActive(true);
        // Resuming refreshes only the coins. The stage buttons keep their last state.
        gold.GetComponent<CoinsDisplay>().Refresh();
    }

   

}
