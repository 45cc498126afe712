using ZendaRa;
using ZendaRa.StrategyGameKit;
using UnityEngine;

public class Buff_AddDamage : Buff
{
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
    }
}
