/*
 * Defines the context that loads the GetExpView resource and the view it shows. InitOnce finds the
 * three purchase buttons and the back button by child path. It gives each purchase button's
 * BtnRecharge an index of 1, 2 or 3, and wires the back button to play a click and pop the
 * context. OnEnter activates the object and OnExit destroys it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class GetExpContext : BaseContext
{
    public GetExpContext()
        : base(new UIType("View/HomeScene/GetExpView"))
    {
    }
}

public class GetExpView : BaseView
{
    /// <summary>
    /// Set by the first instance to wake while the field is null; nothing in this class clears it.
    /// </summary>
    public static GetExpView instance;

    private Button buttonIap1;
    private Button buttonIap2;
    private Button buttonIap3;
    private Button close;

    private List<Button> buttonIaps = new List<Button>();

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start() {
        buttonIaps.Add(buttonIap1);
        buttonIaps.Add(buttonIap2);
        buttonIaps.Add(buttonIap3);
    }

    public override void InitOnce(BaseContext context) {
        base.InitOnce(context);

        // These Find paths must match the prefab hierarchy exactly. If a child is missing, Find
        // returns null and the GetComponent call on it throws.
        buttonIap1 = transform.Find("box/Button").GetComponent<Button>();
        buttonIap2 = transform.Find("box (1)/Button (1)").GetComponent<Button>();
        buttonIap3 = transform.Find("box (2)/Button (2)").GetComponent<Button>();
        close = transform.Find("Back").GetComponent<Button>();

        buttonIap1.transform.GetComponent<BtnRecharge>().Init(1);
        buttonIap2.transform.GetComponent<BtnRecharge>().Init(2);
        buttonIap3.transform.GetComponent<BtnRecharge>().Init(3);

        close.onClick.AddListener(() => {
            AudioManager.Instance.PlayTone("UI_Click");
            Singleton<ContextManager>.Instance.Pop();
        });
    }

    public override void OnEnter(BaseContext context) {
        base.OnEnter(context);
        gameObject.SetActive(true);
    }

    public override void OnExit(BaseContext context) {
        base.OnExit(context);
        Destroy(gameObject);
    }
    public override void OnPause(BaseContext context) {
        base.OnPause(context);
    }

    public override void OnResume(BaseContext context) {
        base.OnResume(context);
    }
}
