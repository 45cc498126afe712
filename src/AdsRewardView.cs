/*
 * A yes/no prompt for a rewarded ad. Confirming plays a click and asks PluginManager to show the
 * ad, passing AdsFinshed as the callback. AdsFinshed adds one Diamond to profile "0" and pops the
 * view. Declining only plays the click and pops.
 */
using UnityEngine.UI;
using ZendaRa;

public class AdsRewardView : ZendaRa.BaseView {
    Button yes;
    Button no;

    public override void InitOnce(BaseContext context) {
        base.InitOnce(context);

        yes = transform.Find("bg/confirm").GetComponent<Button>();
        no = transform.Find("bg/cancel").GetComponent<Button>();

        yes.onClick.AddListener(() => {
            AudioManager.Instance.PlayTone("UI_Click");
            PluginManager.Instance.ShowRewardAds( AdsFinshed );        
        });

        no.onClick.AddListener(() => {
            AudioManager.Instance.PlayTone("UI_Click");
            ZendaRa.Singleton<ContextManager>.Instance.Pop();
        });
    }

    public override void OnEnter(BaseContext context) {
        base.OnEnter(context);
    }

    public override void OnExit(BaseContext context) {
        base.OnExit(context);
        // The object is destroyed on exit rather than hidden, so the listeners added in InitOnce
        // are destroyed with it.
        Destroy(gameObject);
    }

    void AdsFinshed() {
        GameData.Instance.profileDictionary["0"].Diamond += 1;
        ZendaRa.Singleton<ContextManager>.Instance.Pop();
    }
}
