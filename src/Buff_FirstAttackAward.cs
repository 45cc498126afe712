/*
 * One-shot buff that ends itself after the target's next attack. Init records the attack count,
 * and each late update compares the current count with that snapshot.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_FirstAttackAward : Buff
{
    private int initAttackCount;

    public float CalculateDamageChange(float damage)
    {
        return damage;
    }

    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer,
        BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);

        // If Attacks is null here, the snapshot stays 0, and any later positive count removes the
        // buff.
        if (character_goal.Attacks != null)
        {
            initAttackCount = character_goal.Attacks.AttackCount;
        }

        // Halts any coroutines running on this component.
        StopAllCoroutines();
    }

    protected override void DoLateUpdate()
    {
        if (character_goal.Attacks != null && character_goal.Attacks.AttackCount - initAttackCount > 0)
        {
            // The buff takes itself out of the goal's list before destroying its component.
            character_goal.BuffList.Remove(this);
            Destroy(this);
        }
    }
}
