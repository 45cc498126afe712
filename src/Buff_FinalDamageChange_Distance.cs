/*
 * Scales damage by how far the hurt character stands from the causer's birth position.
 */
using ZendaRa;
using UnityEngine;
using ZendaRa.StrategyGameKit;

public class Buff_FinalDamageChange_Distance : Buff
{
    private const float damageFactor = 0.1f;

    private float distance;
    
    public BaseCharacter BeHurtCharacter { get; private set; }

    public float CalculateDamage(BaseCharacter beHurtCharacter, float damage)
    {
        // Records the last character passed in.
        BeHurtCharacter = beHurtCharacter;
        distance = (character_causer.BornPosition - beHurtCharacter.transform.position).magnitude;
        // Distance 20 with damage 50 gives 50 × 20 × 0.1 = 100.
        return damage * distance * damageFactor;
    }
}
