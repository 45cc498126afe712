/*
 * Quit confirmation dialog run by ContextManager. InitOnce wires Confirm to end the process and
 * Cancel to pop the context. OnEnter requests an interstitial ad and shows the object, and OnExit
 * hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitGameView : ZendaRa.BaseView {
    public static QuitGameView Instance;
    private Button ConfirmButton;
    private Button CancleButton;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    
    /// <summary>
    /// Instance follows the enabled state, so it is null while the dialog is hidden, even if Awake
    /// set it.
    /// </summary>
    void OnEnable()
    {
        Instance = this;
    }
    void OnDisable()
    {
        Instance = null;
    }

    public override void InitOnce(ZendaRa.BaseContext context)  //玩家确定退出
    {
        base.InitOnce(context);
        
        ConfirmButton = transform.Find("bg/ConfirmBtn").GetComponent<Button>();
        ConfirmButton.onClick.AddListener(delegate()
        {
            // Kill ends the process at once instead of going through Application.Quit.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        });
        CancleButton = transform.Find("bg/CancleBtn").GetComponent<Button>();
        CancleButton.onClick.AddListener(delegate() 
        {
            // Popping returns to the screen that pushed this dialog, which triggers this view's
            // OnExit.
            ZendaRa.Singleton<ZendaRa.ContextManager>.Instance.Pop();
        });
    }
    public override void OnEnter(ZendaRa.BaseContext context)  //调用插屏
    {
        base.OnEnter(context);
        //插屏
        ZendaRa.PluginManager.Instance.RequestInterstitial(ZendaRa.AdsPosition.GameMiddle);
        gameObject.SetActive(true);
    }
    public override void OnExit(ZendaRa.BaseContext context)
    {
        base.OnExit(context);
        gameObject.SetActive(false);
    }
    public override void OnPause(ZendaRa.BaseContext context)
    {
        base.OnPause(context);

    }
    public override void OnResume(ZendaRa.BaseContext context)
    {
        base.OnResume(context);

    }
}
