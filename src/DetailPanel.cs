/*
 * Resets a character detail panel. Show and ShowByModelId run the same steps in the same order:
 * they turn on every assigned child of the three boxes, turn off every HP and ATK star, and
 * destroy whatever sits under spineArea. AddY is a fixed per-model table of local positions and
 * scales for a portrait transform.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every array and transform field here is read by Show and ShowByModelId; they are set in the
/// inspector, as this class never assigns them.
/// </summary>
public class DetailPanel : MonoBehaviour
{

    [SerializeField] private Transform spineArea;       
    private Image jobIcon;            
    private Text nameText;            
    private Transform HPStarArea;     
    private Transform ATKStarArea;     
    [SerializeField] private GameObject[] HPstar;     
    [SerializeField] private GameObject[] ATKstar;     

    private Text special;

    private Transform UpBox;
    private Transform MiddleBox;
    private Transform DownBox;
    [SerializeField] private GameObject[] UpBoxChildern;
    [SerializeField] private GameObject[] MiddleBoxChildern;
    [SerializeField] private GameObject[] DownBoxChildern;

    private CharacterData characterData;


    void Awake() {        
    }


    public void Show(string id)
    {    
        // Null slots in the box arrays are skipped, so an array may be longer than the number of
        // objects assigned to it.
        for (int i = 0; i < UpBoxChildern.Length; i++)
        {
            if (UpBoxChildern[i] != null)
                UpBoxChildern[i].SetActive(true);
        }
        for (int i = 0; i < MiddleBoxChildern.Length; i++)
        {
            if (MiddleBoxChildern[i] != null)
                MiddleBoxChildern[i].SetActive(true);
        }
        for (int i = 0; i < DownBoxChildern.Length; i++)
        {
            if (DownBoxChildern[i] != null)
                DownBoxChildern[i].SetActive(true);
        }
        // Star entries are not checked for null the way the box entries are, so every slot of
        // HPstar and ATKstar must hold an object.
        for (int i = 0; i < HPstar.Length; i++)
        {
            HPstar[i].SetActive(false);
        }
        for (int i = 0; i < ATKstar.Length; i++)
        {
            ATKstar[i].SetActive(false);
        }
        // Destroy is deferred to the end of the frame. Because of that, childCount stays the same
        // during the loop and each index still points at an existing child, so every child of
        // spineArea is removed.
        for (int i = 0; i < spineArea.childCount; i++)
        {
            Destroy(spineArea.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Repeats Show's resets step for step; none of the steps here differ from Show.
    /// </summary>
    public void ShowByModelId(string modelId) {
        for (int i = 0; i < UpBoxChildern.Length; i++) {
            if (UpBoxChildern[i] != null)
                UpBoxChildern[i].SetActive(true);
        }
        for (int i = 0; i < MiddleBoxChildern.Length; i++) {
            if (MiddleBoxChildern[i] != null)
                MiddleBoxChildern[i].SetActive(true);
        }
        for (int i = 0; i < DownBoxChildern.Length; i++) {
            if (DownBoxChildern[i] != null)
                DownBoxChildern[i].SetActive(true);
        }
        for (int i = 0; i < HPstar.Length; i++) {
            HPstar[i].SetActive(false);
        }
        for (int i = 0; i < ATKstar.Length; i++) {
            ATKstar[i].SetActive(false);
        }
        for (int i = 0; i < spineArea.childCount; i++) {
            Destroy(spineArea.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Places a portrait for one model id. Each case sets a fixed local position below the parent's
    /// origin, and ids 106, 108, 111, 113, 114 and 115 also set a uniform scale. For example, "106"
    /// gives position (0, -65, 0) and scale 65 on every axis. An id with no case leaves the
    /// transform as it was, since there is no default branch.
    /// </summary>
    void AddY(Transform photo, string modelId) {
        switch (modelId) {
            case "100":
                photo.localPosition = new Vector3(0, -25, 0);
                break;
            case "101":
                photo.localPosition = new Vector3(0, -50, 0);
                break;
            case "102":
                photo.localPosition = new Vector3(0, -55, 0);
                break;
            case "103":
                photo.localPosition = new Vector3(0, -55, 0);
                break;
            case "104":
                photo.localPosition = new Vector3(0, -55, 0);
                break;
            case "105":
                photo.localPosition = new Vector3(0, -63, 0);
                break;
            case "106":
                photo.localPosition = new Vector3(0, -65, 0);
                // Vector3.one * 65f scales all three axes equally. The other scale cases multiply
                // by the int 60 or 65, which converts to the same float result.
                photo.transform.localScale = Vector3.one * 65f;
                break;
            case "107":
                photo.localPosition = new Vector3(0, -58, 0);
                break;
            case "108":
                photo.localPosition = new Vector3(0, -65, 0);
                photo.transform.localScale = Vector3.one * 60;
                break;
            case "109":
                photo.localPosition = new Vector3(0, -55, 0);
                break;
            case "110":
                photo.localPosition = new Vector3(0, -50, 0);
                break;
            case "111":
                photo.localPosition = new Vector3(0, -60, 0);
                photo.transform.localScale = Vector3.one * 60;
                break;
            case "112":
                photo.localPosition = new Vector3(0, -65, 0);
                break;
            case "113":
                photo.localPosition = new Vector3(0, -66, 0);
                photo.transform.localScale = Vector3.one * 60;
                break;
            case "114":
                photo.localPosition = new Vector3(0, -62, 0);
                photo.transform.localScale = Vector3.one * 65;
                break;
            case "115":
                photo.localPosition = new Vector3(0, -66, 0);
                photo.transform.localScale = Vector3.one * 60;
                break;
            case "116":
                photo.localPosition = new Vector3(0, -64, 0);
                break;
            case "117":
                photo.localPosition = new Vector3(0, -50, 0);
                break;
            case "118":
                photo.localPosition = new Vector3(0, -50, 0);
                break;
            case "119":
                photo.localPosition = new Vector3(0, -50, 0);
                break;
        }
    }
}
