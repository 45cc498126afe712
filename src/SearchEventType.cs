/// <summary>
/// What a SearchEvent does when the player finds it.
/// </summary>
public enum SearchEventType
{
    Toast_ScreenDown,
    SendMessage
}
