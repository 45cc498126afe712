/*
 * Sets up one equipment-part button. Init looks up the part record and profile "0", sets the icon,
 * hooks up the click, then refreshes the lock mask, the star and the new-tip badges. A click fills
 * the shared detail panel and passes the part and its gold price to VariationView. Each badge
 * method turns its objects off before deciding, so it can be called again after the data changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using ZendaRa;

public class PartEquipPortButton : MonoBehaviour
{
    private Button partEquipPortButton;
    public PartEquipData partEquipData;
    public VariationView variationView;
    public GameObject LockMask;
    public GameObject Lock_UI;
    private List<string> CurrentBattleEquipID;
    private Profile profile;
    public GameObject star;
    public GameObject NewTip;
    public GameObject EquipDetail;
    /// <summary>
    /// Must run before any Show method, because they read the partEquipData and profile that are
    /// set here.
    /// </summary>
    public void Init(string partEquipDataId)
    {
        partEquipData = GameData.Instance.partEquipDataDictionary[partEquipDataId];
        profile = GameData.Instance.profileDictionary["0"];
        partEquipPortButton = this.gameObject.GetComponent<Button>();
        transform.Find("Icon").GetComponent<Image>().sprite = DataInterface.Instance.PartIconSpriteDic[partEquipData.iconName];
        // Clearing first keeps a reused button from piling up click handlers when Init runs again.
        partEquipPortButton.onClick.RemoveAllListeners();
        partEquipPortButton.onClick.AddListener(delegate()
        {
            ShowDetail();
            ZendaRa.AudioManager.Instance.PlayTone("UI_Click");
            VariationView.CurrentEquipData = partEquipData;
            // The gold field is a string, so int.Parse throws if it does not hold an integer.
            VariationView.Instance.GoldCoins = int.Parse(partEquipData.gold);
        });
        ShowLock();
        ShowStar();
        ShowNew();
    }
    public void ShowLock()
    {
        
        LockMask.SetActive(true);
        if (partEquipData.UnLock)
        {
            LockMask.SetActive(false);
        }
    }
    public void ShowStar()
    {
        // The star and Lock_UI go on together only when this part's Id is among the profile's
        // current battle equipment.
        CurrentBattleEquipID = profile.CurrentBattleEquipId.ToList();
        star.SetActive(false);
        Lock_UI.SetActive(false);
        if (CurrentBattleEquipID.Contains(partEquipData.Id))
        {
            star.SetActive(true);
            Lock_UI.SetActive(true);
        }
    }
    public void ShowNew()
    {
        NewTip.SetActive(false);
        // The tip shows only for an unlocked part whose Refresh flag is false.
        if (!partEquipData.Refresh && partEquipData.UnLock)
        {
            NewTip.SetActive(true);
        }
    }
    public void ShowDetail()
    {
        EquipDetail.transform.GetChild(0).GetComponent<Text>().text = LTLocalization.GetText(partEquipData.description);
        // eff values 1 to 4 use localization keys 11, 12, 14 and 13 in that order. Any other value
        // leaves the second child's text as it was set last.
        switch (partEquipData.eff)
        {
            case 1:
                EquipDetail.transform.GetChild(1).GetComponent<Text>().text = "First time variation " + LTLocalization.GetText("11")+ ": +" + partEquipData.pre;
                break;
            case 2:
                EquipDetail.transform.GetChild(1).GetComponent<Text>().text = "First time variation " + LTLocalization.GetText("12") + ": +" + partEquipData.pre;
                break;
            case 3:
                EquipDetail.transform.GetChild(1).GetComponent<Text>().text = "First time variation " + LTLocalization.GetText("14") + ": +" + partEquipData.pre;
                break;
            case 4:
                EquipDetail.transform.GetChild(1).GetComponent<Text>().text = "First time variation " + LTLocalization.GetText("13") + ": +" + partEquipData.pre;
                break;
            default:
                break;
        }
    }
}
