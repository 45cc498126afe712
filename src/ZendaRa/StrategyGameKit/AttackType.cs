/*
 * Two kinds of attack, Normal and Skill, numbered 0 and 1 by declaration order.
 */
namespace ZendaRa.StrategyGameKit
{
    public enum AttackType
    {
        Normal,
        Skill
    }
}
