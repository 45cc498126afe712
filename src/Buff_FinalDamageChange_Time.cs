/*
 * Tracks the seconds since Init in late updates. Its damage hook returns the damage it is given.
 */
using ZendaRa;
using UnityEngine;
using ZendaRa.StrategyGameKit;

public class Buff_FinalDamageChange_Time : Buff
{
    
    private float accumulatedTime;
    
    public float CalculateDamage(BaseCharacter beHurtCharacter, float damage)
    {
        return damage;
    }

    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
        // Reset here, so reapplying the buff restarts the timer.
        accumulatedTime = 0;
    }

    protected override void DoLateUpdate()
    {
        accumulatedTime += Time.deltaTime;
    }
}
