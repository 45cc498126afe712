using UnityEngine;
using ZendaRa.StrategyGameKit;

/// <summary>
/// Keeps no state and changes no stats.
/// </summary>
public class Buff_SuperArmor : Buff
{
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
    }

    /// <summary>
    /// The empty override means the base OnRemove is not called.
    /// </summary>
    public override void OnRemove()
    {
    }
}
