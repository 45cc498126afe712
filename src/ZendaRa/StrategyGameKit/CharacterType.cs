/*
 * Lists the kinds of character; Ground is its only value and so the default.
 */
namespace ZendaRa.StrategyGameKit
{
    public enum CharacterType
    {
        Ground
    }
}
