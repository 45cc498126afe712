/*
 * Defines the context for the GetGoldView resource and the view it shows. InitOnce takes the first
 * three entries of the recharge data list. For each one, it initialises a ButtonIap with the
 * product stored under that entry's rechargeId and writes the entry's diamond count into the
 * matching Text. The back button plays a click and pops the context, and exiting destroys the
 * view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class GetGoldContext : BaseContext {
    public GetGoldContext()
        : base(new UIType("View/HomeScene/GetGoldView")) {
    }
}

public class GetGoldView : BaseView {
    ButtonIap buttonIap1;
    ButtonIap buttonIap2;
    ButtonIap buttonIap3;
    Button close;

    List<RechargeData> shopData;

    public Text GoldText;
    public Text GoldText1;
    public Text GoldText2;

    void OnEnable() {
    }

    void OnDisable() {
    }

    public override void InitOnce(BaseContext context)
    {
        base.InitOnce(context);

        // The list needs at least three entries, and each rechargeId must be a key of
        // iapProductDictionary. Otherwise indexing throws before the texts and the close listener
        // are set.
        shopData = GameData.Instance.rechargeDataList;
        buttonIap1 = transform.Find("box/Button (3)").GetComponent<ButtonIap>();
        buttonIap2 = transform.Find("box (1)/Button (4)").GetComponent<ButtonIap>();
        buttonIap3 = transform.Find("box (2)/Button (5)").GetComponent<ButtonIap>();
        close = transform.Find("Back").GetComponent<Button>();

        buttonIap1.Init( GameData.Instance.iapProductDictionary[shopData[0].rechargeId] );
        buttonIap2.Init( GameData.Instance.iapProductDictionary[shopData[1].rechargeId] );
        buttonIap3.Init( GameData.Instance.iapProductDictionary[shopData[2].rechargeId] );

        // A diamondCount of 50 shows as "x 50". The three Text fields are public and are not
        // assigned anywhere in this class.
        GoldText.text = "x " + shopData[0].diamondCount;
        GoldText1.text = "x " + shopData[1].diamondCount;
        GoldText2.text = "x " + shopData[2].diamondCount;

        close.onClick.AddListener(() => {
            AudioManager.Instance.PlayTone("UI_Click");
            Singleton<ContextManager>.Instance.Pop();
        });
    }

    public override void OnEnter(BaseContext context)
    {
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
