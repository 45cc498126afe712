/*
 * After buffData.value seconds, adds buffData.value to the goal's forward speed and gives the goal
 * a Buff_FirstAttackAward built from the "key" entry of the buff data table. buffEffect records
 * whether the speed was added, so Init and OnRemove take back only what was actually given.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_Rush : Buff
{
    bool buffEffect;
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        // Reapplying first takes back the speed that the last application added.
        if (buffEffect)
            character_goal.CharacterData.Speed_Forward -= buffData.value;
        base.Init(buffInfo, character_causer, character_goal);
        buffEffect = false;
        // Cancels a wait left from an earlier application, so at most one boost is pending.
        StopAllCoroutines();
        StartCoroutine(WaitForSecond());
    }

    public override void OnRemove()
    {
        if (buffEffect)
            character_goal.CharacterData.Speed_Forward -= buffData.value;
    }

    IEnumerator WaitForSecond()
    {
        yield return Yielders.GetWaitForSeconds(buffData.value);
        character_goal.CharacterData.Speed_Forward += buffData.value;
        Buff buff = character_goal.gameObject.AddComponent<Buff_FirstAttackAward>();
        buff.Init(new BuffInfo(GameData.Instance.buffDataDictionary["key"]), character_goal, character_goal);
        buffEffect = true;
    }
}
