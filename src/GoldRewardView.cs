/*
 * A reward popup that shows a gold amount passed to GoldReward. Its confirm button plays a click
 * and pops the context. Leaving destroys the popup and starts the home music again.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class GoldRewardViewContext : BaseContext {
    public GoldRewardViewContext()
        : base(new UIType("View/HomeScene/GoldRewardView")) {
    }
}

public class GoldRewardView : BaseView {
    Text GoldText;
    public Button yes;

    /// <summary>
    /// Assigned in Start and never cleared here. GoldReward relies on InitOnce having already found
    /// GoldText.
    /// </summary>
    public static GoldRewardView instance;

    void Start()
    {
        instance = this;
    }

    public override void InitOnce(BaseContext context)
    {
        base.InitOnce(context);

        GoldText = transform.Find("bg/GoldPanel/Text").GetComponent<Text>();

        yes.onClick.AddListener(() => {
            AudioManager.Instance.PlayTone("UI_Click");
            Singleton<ContextManager>.Instance.Pop();
        });
    }

    public void GoldReward(int gold) {
        // Concatenating with string.Empty turns the int into text, so 250 shows as "250".
        GoldText.text = string.Empty + gold;
    }

    public override void OnEnter(BaseContext context)
    {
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
}
