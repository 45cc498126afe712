/*
 * Lists the ways a character dies; PureAnimation is its only value and so the default.
 */
namespace ZendaRa.StrategyGameKit
{
    public enum DeathType
    {
        PureAnimation
    }
}
