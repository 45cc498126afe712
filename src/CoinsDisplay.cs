/*
 * Shows profile "0"'s gold in a label, updating only when a "GoldRefresh" message arrives, and
 * opens the get-gold view from an optional buy button.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class CoinsDisplay : MonoBehaviour {
    public Text coinText;
    public Button buyGold;

    void Start()
    {
        // Unity's object bool check skips an unassigned button.
        if (buyGold)
        {
            buyGold.onClick.AddListener(() =>
            {
                ZendaRa.Singleton<ContextManager>.Instance.Push(new GetGoldContext());
            });
        }

        // The listener is registered here and removed when the display is destroyed.
        Messenger.AddListener("GoldRefresh", Refresh);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener("GoldRefresh", Refresh);
    }

    public void Refresh()
    {
        if (coinText != null)
        {
            coinText.text = GameData.Instance.profileDictionary["0"].Gold.ToString();
            
        }
    }

}
