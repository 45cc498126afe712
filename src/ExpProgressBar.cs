/*
 * Animates an experience bar across several levels. InitAndPlay has DOTween move startFloat from
 * startPercent to levels + endPercent, and Update shows only the fractional part as the fill, so
 * the bar wraps once per level and calls levelUp each time. Example: levels 2, 0.3 to 0.5 tweens
 * 0.3 to 2.5, wraps twice with two calls, and ends at fill 0.5.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class ExpProgressBar : MonoBehaviour
{

    public Image expBar;
    private float startFloat;
    private float endFloat;
    private float time;
    private float delayTime;
    public float timeLimit;
    private bool playToggle;
    private float lastFillAmount;
    private float currentFillAmount;
    public System.Action levelUp;

    public void InitAndPlay(int levels, float startPercent, float endPercent, float tweenTime, System.Action levelUp)
    {
        startFloat = startPercent;
        endFloat = levels + endPercent;
        time = 0;
        timeLimit = tweenTime;
        this.levelUp = levelUp;
        // Seeding with the start value keeps the first frame from counting levels already below
        // startPercent.
        currentFillAmount = startFloat;
        DOTween.To(() => startFloat, x => startFloat = x, endFloat, timeLimit);
        playToggle = true;
    }

    private void Update()
    {
        if (playToggle)
        {
            time += Time.deltaTime;
            expBar.fillAmount = startFloat - Mathf.Floor(startFloat);
            lastFillAmount = currentFillAmount;
            currentFillAmount = startFloat;
            // Each whole number the value crossed since the last frame counts as a level-up, so
            // one frame that crosses two levels makes two calls.
            for (float level = Mathf.Floor(lastFillAmount); level < Mathf.Floor(currentFillAmount); level++)
            {
                if (levelUp != null)
                {
                    levelUp();
                }
            }
            if (time > timeLimit)
            {
                playToggle = false;
            }
        }
    }
}
