/// <summary>
/// The kind of item a compose produced.
/// </summary>
public enum ItemType
{
    Part,
    Skill
}
