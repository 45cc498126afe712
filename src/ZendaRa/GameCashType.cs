namespace ZendaRa
{
    /// <summary>
    /// The currency of a drop.
    /// </summary>
    public enum GameCashType
    {
        Gold,
        Diamond
    }
}
