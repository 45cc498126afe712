/*
 * Base for pooled toast messages. MakeText takes a prefab from the pool by its index into the
 * ToastConfig paths, parents it under the view on UIRoot named by the top of the context stack,
 * stores the text and duration, and schedules ReturnToPool after that duration. Subclasses render
 * the content in Show, which MakeText does not call.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaRa;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 吐司
/// </summary>
public class Toast : PoolObject
{
    // 专供吐司的canvas
    static Transform UI;

    protected string ToastContent;
    protected float timeLength;
    public static List<Toast_SimpleText> Toast_SimpleTextList = new List<Toast_SimpleText>(2);
    public virtual void Show()
    {

    }

    protected void ReturnToPool()
    {
        if (!isPooled)
        {
            ResourceManager.Instance.ReturnObjectToPool(gameObject, false);
        }
    }

    public static Toast MakeText(string text, int toastPrefabIndex, float timeLength = 5f)
    {
        if (UI == null)
        {
            // The view is cached in a static field after the first lookup, so later toasts go
            // under that same view.
            UI = GameObject.FindWithTag("UIRoot").transform.Find(Singleton<ContextManager>.Instance.PeekStackTopView());
        }

        Toast toast = ResourceManager.Instance.GetObjectFromPool(PreferenceSetting.Instance.ToastConfig.toastPrefabPath[toastPrefabIndex], true, 3, typeof(Toast), false).GetComponent<Toast>();
        toast.transform.SetParent(UI);
        toast.transform.localScale = Vector3.one;
        toast.transform.position = toast.transform.position.ResetZ();

        toast.ToastContent = text;
        toast.timeLength = timeLength;

        // A pending return from an earlier use of a pooled object is cancelled so that its old
        // timer cannot pool it early.
        toast.CancelInvoke("ReturnToPool");
        toast.Invoke("ReturnToPool", timeLength);

        return toast;
    }
}
