/*
 * Sets this object's uniform scale once, at Start, from the main camera's aspect ratio, using one
 * of three factors set in the Inspector.
 */
using UnityEngine;

/// <summary>
/// 调整BG background的大小
/// </summary>
public class BGAdapter : MonoBehaviour
{
    public float scale_18_9;
    public float scale_16_9;
    public float scale_4_3;
    private void Start()
    {
        // The checks run from widest to narrowest. An aspect of 2.0 takes the 18:9 factor, and
        // 16:9 (about 1.778) takes the 16:9 factor. 4:3 (about 1.333) and anything narrower take
        // scale_4_3.
        if (Camera.main.aspect > 1.79f)
        {
            this.transform.localScale = Vector3.one * scale_18_9;
        }
        else if (Camera.main.aspect > 1.77f)
        {
            this.transform.localScale = Vector3.one * scale_16_9;
        }
        else if (Camera.main.aspect > 1.33f)
        {
            this.transform.localScale = Vector3.one * scale_4_3;
        }
        else
        {
            this.transform.localScale = Vector3.one * scale_4_3;
        }
    }
}
