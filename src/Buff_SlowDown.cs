/*
 * On Init, sets the goal's TimeScale to buffData.value divided by 100; on removal, sets it to 1,
 * not to whatever it was before.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;

public class Buff_SlowDown : Buff
{
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
        character_goal.TimeScale = buffInfo.BuffData.value / 100;
    }
    public override void OnRemove()
    {
        character_goal.TimeScale = 1;
    }
}
