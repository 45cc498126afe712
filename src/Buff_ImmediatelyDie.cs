/*
 * Chance-based instant kill: on Init the target dies with probability buffData.value.
 */
using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class Buff_ImmediatelyDie : Buff
{
    private float ran;
    
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);
        ran = Random.Range(0.0f, 1.0f);

        // For example, a value of 0.3 kills on about three applications in ten.
        if (ran < buffData.value)
        {
            // Blood is set to zero, and then the hurt box is triggered.
            character_goal.SetBlood(0, true);
            character_goal.CharacterHurtBox.Damage();
        }
    }
}
