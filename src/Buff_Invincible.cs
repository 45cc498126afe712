/*
 * Makes the target untouchable by turning off its 2D colliders on Init and turning them back on
 * when the buff is removed.
 */
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;
using Random = UnityEngine.Random;

public class Buff_Invincible : Buff
{
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
        character_goal.ColliderController2D.ColliderEnabled = false;
    }

    public override void OnRemove()
    {
        character_goal.ColliderController2D.ColliderEnabled = true;
    }
}
