/*
 * Shows profile "0"'s diamond count in a label and opens the ads reward view when its button is
 * pressed. Start wires the button and seeds AdsCount, and Update rewrites the label every frame,
 * so the label follows any change to Diamond.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsDisplay : MonoBehaviour
{
    private int adsCount;
    public Text coinText;
    public Button watchAdsBtn;

    public int AdsCount
    {
        get
        {
            return adsCount;
        }
        set
        {
            // Setting AdsCount also writes the value into profile "0"'s Diamond, keeping the field
            // and the profile in step.
            adsCount = value;
            GameData.Instance.profileDictionary["0"].Diamond = adsCount;
        }
    }

    public static AdsDisplay instance;
    private void Awake()
    {
        // Only the first instance is stored; later ones still run but are not reachable through
        // it.
        if (instance == null)
        {
            instance = this;
        }

    }

    // Use this for initialization
    void Start ()
    {
        watchAdsBtn.onClick.RemoveAllListeners();
        watchAdsBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(WatchAds));
        AdsCount = GameData.Instance.profileDictionary["0"].Diamond;
    }
	
    public void WatchAds()
    {
        ZendaRa.Singleton<ZendaRa.ContextManager>.Instance.Push(new AdsRewardViewContext());
    }

    public void ReFresh()
    {
        coinText.text = GameData.Instance.profileDictionary["0"].Diamond.ToString();
    }

    // Update is called once per frame
    void Update ()
    {
        if (coinText != null)
        {
            coinText.text = GameData.Instance.profileDictionary["0"].Diamond.ToString();
        }
    }
}
