/*
 * On start, picks which side of the canvas to scale against, using a 1370×768 reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenAdaptation : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        const float NormalizedWidth = 1370f;
        const float NormalizedHeight = 768f;
        const float NormalizedRatio = NormalizedWidth / NormalizedHeight;

        float deviceWidth = 0;
        float deviceHeight = 0;
        float deviceRatio = 0;
        float aspectRatio = 0;

        deviceWidth = Screen.width;
        deviceHeight = Screen.height;

        // Example: 1920×1080 gives 1.7839 / 1.7778 ≈ 1.003, which is above 1, so even a 16:9
        // screen counts as narrower than the reference.
        deviceRatio = NormalizedRatio / (deviceWidth / deviceHeight);
        if (deviceRatio > 1f)
        {
            aspectRatio = NormalizedRatio / (deviceWidth / deviceHeight);
        }

        CanvasScaler canvasScaler = transform.GetComponent<CanvasScaler>();
        // aspectRatio stays 0 only for screens at least as wide as the reference, and those match
        // height (1). Narrower screens match width (0).
        if (aspectRatio == 0)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
	
	}
}
