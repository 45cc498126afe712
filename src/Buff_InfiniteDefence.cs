/*
 * While active, adds every HP change reported by the target's event back onto its current blood.
 */
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_InfiniteDefence : Buff
{
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
        // The handler is attached here and detached in OnRemove, so it lives exactly as long as
        // the buff.
        character_goal.ChangeHPEvent += OnHPChanged;
    }

    public override void OnRemove()
    {
        character_goal.ChangeHPEvent -= OnHPChanged;
    }

    void OnHPChanged(object sender, int value)
    {
        character_goal.SetBlood(character_goal.Blood + value, true);
    }
}
