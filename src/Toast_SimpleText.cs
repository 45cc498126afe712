/*
 * Shows the stored text at its initial position, then floats it up by a fifth of the screen height
 * during the last 2 s and fades it out during the last 1 s.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ZendaRa;
/// <summary>
/// 吐司_简单文本
/// </summary>
public class Toast_SimpleText : Toast
{

    public Text ToastText;

    public Vector2 InitAnchoredPosition;


    Tweener floatTween;
    Tweener alphaTween;

    public override void Show()
    {
        // A pooled toast can be shown again while its earlier tweens are still running, so those
        // are killed first.
        if (floatTween != null)
        {
            floatTween.Kill();
        }
        if (alphaTween != null)
        {
            alphaTween.Kill();

        }

        ToastText.text = ToastContent;
        GetComponent<RectTransform>().anchoredPosition = InitAnchoredPosition;
        // With the default 5 s, the float starts at 3 s and the fade at 4 s, and both end at 5 s,
        // when ReturnToPool is due.
        floatTween = ToastText.transform.DOLocalMoveY(InitAnchoredPosition.y+Camera.main.pixelHeight/5f, 2).SetDelay(timeLength - 2f);

        ToastText.color = new Color(ToastText.color.r, ToastText.color.g, ToastText.color.b, 1f);
        alphaTween = ToastText.DOFade(0, 1).SetDelay(timeLength - 1f);


    }




}
