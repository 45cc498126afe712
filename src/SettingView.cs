/*
 * Settings screen. InitOnce finds six named child buttons and wires them. It sets up the no-ads
 * purchase button from product "9999" unless ads are already off. OnEnter copies the music and
 * sound states from AudioManager. Each button's first child is shown while its channel is off, and
 * the toggles flip the local flag, write it back and update that child. While enabled, the view
 * listens to "iap_event" and turns ads off after a successful no-ads purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class SettingView : BaseView
{

    /// <summary>
    /// Unity's == treats a destroyed object as null, so a view created after OnExit destroys the
    /// old one still takes this field in Awake.
    /// </summary>
    public static SettingView instance;
    private Button backButton;
    private Button musicButton;
    private Button soundButton;
    private Button collectButton;
    private Button shareButton;
    private Button emailButton;
    private bool sound;
    private bool music;
    public ButtonIap NoAdsBtn;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    public override void InitOnce(ZendaRa.BaseContext context)
    {
        base.InitOnce(context);
        
        backButton = transform.Find("Back").GetComponent<Button>();
        musicButton = transform.Find("Music").GetComponent<Button>();
        soundButton = transform.Find("Sound").GetComponent<Button>();
        collectButton = transform.Find("Collect").GetComponent<Button>();
        shareButton = transform.Find("Share").GetComponent<Button>();
        emailButton = transform.Find("Email").GetComponent<Button>();
        // Listeners are added without clearing, so InitOnce must run only once per object.
        OnButtonClick();
        if (PluginManager.Instance.AdsDisable)  //判断是否把广告去除
        {
                    // When ads are already disabled, the button is never given a product and just
                    // stays non-interactable.
                    NoAdsBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
                    NoAdsBtn.Init(GameData.Instance.iapProductDictionary["9999"]);
                    NoAdsBtn.GetComponent<Button>().interactable = true;
        }
        
    }
    private void OnEnable()
    {
        // Paired with OnDisable, so purchase results reach this view only while it is active.
        Singleton<XJEventManager>.Instance.AddListener("iap_event", Success);  //注册内购事件
    }
    private void OnDisable()
    {
        Singleton<XJEventManager>.Instance.RemoveListener("iap_event", Success);  //取消注册
    }
    public override void OnEnter(ZendaRa.BaseContext context)
    {
        base.OnEnter(context);
        // The local flags are refreshed on every entry, so each toggle flips the current
        // AudioManager state rather than a stale one.
        music = AudioManager.Instance.MusicStatus;
        sound = AudioManager.Instance.SoundStatus;
        musicButton.transform.GetChild(0).gameObject.SetActive(!AudioManager.Instance.MusicStatus);
        soundButton.transform.GetChild(0).gameObject.SetActive(!AudioManager.Instance.SoundStatus);
    }

    public override void OnExit(ZendaRa.BaseContext context)  //界面隐藏
    {
        base.OnExit(context);
        // The view destroys itself when it leaves the stack instead of only hiding.
        Object.Destroy(this.gameObject);
    }
    public override void OnPause(ZendaRa.BaseContext context)
    {
        base.OnPause(context);
    }
    public override void OnResume(ZendaRa.BaseContext context)
    {
        base.OnResume(context);
    }

    
    private void OnButtonClick()
    {
        backButton.onClick.AddListener(delegate() 
        {
            Singleton<ContextManager>.Instance.Pop();
        });

        musicButton.onClick.AddListener(Music);
        soundButton.onClick.AddListener(Sound);
        shareButton.onClick.AddListener(Share);
        emailButton.onClick.AddListener(SendEmail);
        collectButton.onClick.AddListener(Collect);
    }
    private void Music()
    {
        AudioManager.Instance.PlayTone("ButtonClick");
        music = !music;
        AudioManager.Instance.MusicStatus=music;
        musicButton.transform.GetChild(0).gameObject.SetActive(!music);
    }
    private void Sound()
    {
        AudioManager.Instance.PlayTone("ButtonClick");
        sound = !sound;
        AudioManager.Instance.SoundStatus=sound;
        soundButton.transform.GetChild(0).gameObject.SetActive(!sound);
    }
    private void SendEmail()
    {
        Utility.SendEmail(ZendaRaData.Instance.pluginManagerConfig.developerEmail);
        AudioManager.Instance.PlayTone("ButtonClick");
    }
    private void Share()
    {
        AudioManager.Instance.PlayTone("ButtonClick");
        Utility.Share();
    }
    public void Collect()
    {
        AudioManager.Instance.PlayTone("ButtonClick");
        Utility.RateUs();
    }

    private void Success(object sender, System.EventArgs args)
    {
        // Direct cast: any other EventArgs type raised on "iap_event" throws here.
        IapEventArgs iapArgs = (IapEventArgs)args;
        // Only a successful purchase of the product under key "9999" counts. Other products and
        // failures are ignored.
        if (iapArgs.Success && iapArgs.iapProductId == GameData.Instance.iapProductDictionary["9999"].Id)
        {
            // Goes through the static instance rather than this view.
            instance.NoAdsBtn.GetComponent<Button>().interactable = false;
            ZendaRa.PluginManager.Instance.SetDontShowAds();  //去掉广告
        }
    }
}
