namespace ZendaRa
{
    /// <summary>
    /// The design tables hold these numbers.
    /// </summary>
    public enum SkillType
    {
        Attack = 1,
        Assist = 2,
        Recover = 4
    }
}
