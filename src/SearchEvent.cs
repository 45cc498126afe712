/*
 * Inspector data for a searchable object: a toast or a SendMessage call, plus the icon name.
 * PlayerEventColliderDetector reads these fields.
 */
using UnityEngine;
using UnityEngine.Events;

public class SearchEvent : MonoBehaviour
{
    [Header("剧情脚本")]
    public Story Story;
    [Header("接收Message的脚本")]
    public Component ReceiveMessageComponent;
    [Header("方法名")]
    public string Message;
    [Header("Toast类型")]
    public SearchEventType SearchEventType = SearchEventType.Toast_ScreenDown;
    [Header("Toast持续时间")]
    public float ToastTime = 3f;
    [Header("Toast内容")]
    public string ToastContent = "发现了一个物品";
    [Header("对应的主角头顶ICON的名字")]
    public string IconName = "SearchIcon";

    void Start()
    {
        // Sets the layer that PlayerEventColliderDetector filters on.
        gameObject.layer = LayerMask.NameToLayer("EventCollider");
    }
}
