/*
 * Sets up a button that trades diamonds for experience. Init reads the price and EXP amount for an
 * id from the recharge table, labels the button, and enables it only while profile "0" has enough
 * diamonds. A click spends the diamonds, plays the victory tone and opens the level-up view with
 * the EXP amount.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BtnRecharge : MonoBehaviour {

    public Text priceText;
    public Text expText;
    private int rechargeID;
    private int ExpCount;

    private Button button;

    public void Init(int id)
    {
        // rechargeId serves as the diamond price throughout: it is compared with and subtracted
        // from Diamond.
        rechargeID = GameData.Instance.expRechargeDictionary[id.ToString()].rechargeId;
        ExpCount = GameData.Instance.expRechargeDictionary[id.ToString()].ExpCount;
        if (priceText != null)
        {
            priceText.text = string.Empty + rechargeID;
        }

        if (expText != null)
        {
            expText.text = "x " + ExpCount + " EXP";
        }

        button = GetComponent<Button>();
        if (GameData.Instance.profileDictionary["0"].Diamond >= rechargeID)
        {
            button.interactable = true;
        }
        else
        {
            button.interactable = false;
        }

        // Clearing first means a repeated Init leaves exactly one listener, so one click charges
        // once.
        button.onClick.RemoveAllListeners();

        button.onClick.AddListener
            (
                () =>
                {
                    // Checked again at click time because diamonds can change after Init. Example:
                    // 30 diamonds at price 20 opens the view and leaves 10, then Refresh disables
                    // the button.
                    if (GameData.Instance.profileDictionary["0"].Diamond >= rechargeID)
                    {
                        ZendaRa.AudioManager.Instance.StopMusic();
                        ZendaRa.AudioManager.Instance.PlayTone("victory");

                        ZendaRa.Singleton<ZendaRa.ContextManager>.Instance.Push(new LevelUpViewContext(ExpCount));

                        GameData.Instance.profileDictionary["0"].Diamond  -= rechargeID;
                        Refresh();
                    }

                }
            );
    }

    private void Refresh()
    {
        if (GameData.Instance.profileDictionary["0"].Diamond >= rechargeID)
        {
            button.interactable = true;
        }
        else
        {
            button.interactable = false;
        }
    }
}
