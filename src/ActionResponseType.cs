/// <summary>
/// How an EventResponder answers its event.
/// </summary>
public enum ActionResponseType
{
    SendMessage
}
