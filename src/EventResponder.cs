/*
 * Stores an event name, a response type that defaults to SendMessage, a target component and a
 * method name.
 */
using UnityEngine;

public class EventResponder : MonoBehaviour
{
    public string EventName;
    public ActionResponseType EventType = ActionResponseType.SendMessage;
    public Component Component;
    public string Method;
    private System.Type type;
    private object obj;

    void OnEnable()
    {
    }
    void OnDisable()
    {
    }
}
