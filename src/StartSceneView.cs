/*
 * Boot screen. Start launches the progress-bar coroutine, keeps the screen awake, disables the
 * start button, creates the framework and registers the load callback. The callback sets the tip
 * text and either wires Start to load HomeScene or disables the button. Either way it sets
 * loadSuccess, which the coroutine waits on before finishing the bar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ZendaRa;

public class StartSceneView : MonoBehaviour {

    public Text Tiptext;
    Button startButton;
    Slider slider;
    bool loadSuccess;
    public static bool IsFirstIn = false;
	void Start ()
    {
        // Started by name so the coroutine can later end itself with StopCoroutine("processBar").
        StartCoroutine("processBar");
        IsFirstIn = false;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        slider = transform.Find("Slider").GetComponent<Slider>();
        startButton = transform.Find("Play_Button").GetComponent<Button>();
        loadSuccess = false;
        startButton.interactable = false;
        // The callback can arrive only after the framework exists, so slider and button are
        // already cached by then.
        ZendaRaFramework.Create("Prefab/FrameWork").loadEvent = this.LoadEventSuccess;
	}

    private void LoadEventSuccess(LoadEvenetType type)  //加载数据是否成功
    {
        if (type == LoadEvenetType.SUCCESS)
        {
            Tiptext.text = LTLocalization.GetText("1");  //     Please click start游戏开始提示
            // Start is hooked up only after data loads; on a timeout the button is never wired
            // and stays off.
            startButton.onClick.AddListener(LoadHomeScene);
        }
        else if (type == LoadEvenetType.NETWORK_TIMEOUT)
        {
            Tiptext.text = LTLocalization.GetText("2");  //读取失败
            startButton.enabled = false;
        }
        // Set after a timeout too, so the bar still completes and stops.
        loadSuccess = true;
    }

    void LoadHomeScene()
    {
        IsFirstIn = true;
        // Turning the component off blocks repeated presses from loading the scene twice.
        startButton.enabled = false;
        Tiptext.gameObject.SetActive(false);
        Singleton<SMSceneManager>.Instance.LoadScreen("HomeScene");
    }

    IEnumerator processBar()
    {
        // Runs 500 frames, or on until loaded; once loaded it eases to 0.5, then 0.9, and after
        // frame 200 snaps to 1 and enables start.
        for (int i = 0; i < 500 || !loadSuccess; i++)
        {
            yield return null;
            
            if (loadSuccess)
            {
                // i counts frames since Start, not since loading. If loading finishes after frame
                // 200, the bar jumps to 1 on the next frame.
                if (i < 60)
                {
                    slider.value = Mathf.Lerp(slider.value, 0.5f, 1.5f * Time.deltaTime);
                }
                else if (i < 200)
                {
                    slider.value = Mathf.Lerp(slider.value, 0.9f, 3f * Time.deltaTime);
                }
                else
                {
                    slider.value = 1;

                    Tiptext.transform.localScale = Vector3.one;
                    startButton.interactable = true;
                    Tiptext.gameObject.SetActive(true);
                    Tiptext.GetComponent<XJText>().enabled = true;

                    StopCoroutine("processBar");
                }
            }
            else
            {
                // Until loading ends, the bar eases toward 0.3.
                slider.value = Mathf.Lerp(slider.value, 0.3f, Time.deltaTime);
            }

        }
    }
}
