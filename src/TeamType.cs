/// <summary>
/// Two sides, Player and Enemy, numbered 0 and 1 by declaration order.
/// </summary>
public enum TeamType
{
    Player,
    Enemy
}
