/*
 * Damage multiplier buff with a visible aura. Init picks the coefficient, preferring an override
 * carried in BuffInfo, and makes sure the aura object exists under the target's CrazyPoint.
 * CalculateDamage scales damage by the coefficient, and OnRemove hides the aura.
 */
using ZendaRa;
using UnityEngine;
using ZendaRa.StrategyGameKit;

public class Buff_FinalDamageChange : Buff
{
    private float coefficientValue;
    
    private GameObject crazyEffect;
    
    public override void Init(BuffInfo buffInfo, BaseCharacter character_causer, BaseCharacter character_goal)
    {
        base.Init(buffInfo, character_causer, character_goal);

        if (buffInfo.OverrideValue)
        {
            coefficientValue = buffInfo.OverridedValue;
        }
        else
        {
            coefficientValue = buffInfo.BuffData.value;
        }

        // The aura is created only when CrazyPoint has no child; otherwise its first child is
        // reused, so repeated applications share one object.
        if (character_goal.PointController.GetPoint("CrazyPoint").childCount == 0)
        {
            var effect = Resources.Load("Particle/Prefab/jnb_100131");

            var go = effect as GameObject;
            crazyEffect = GameObject.Instantiate(go, character_goal.PointController.GetPoint("CrazyPoint"));
            crazyEffect.transform.ResetTransform(Space.Self);
        }
        else
        {
            crazyEffect = character_goal.PointController.GetPoint("CrazyPoint").GetChild(0).gameObject;
        }

        crazyEffect.SetActive(true);
    }

    public float CalculateDamage(float damage)
    {
        // For example, damage 100 with a coefficient of 1.5 returns 150.
        return damage * coefficientValue;
    }

    public override void OnRemove()
    {
        base.OnRemove();
        // Deactivated rather than destroyed, so the next Init can reactivate it.
        crazyEffect.SetActive(false);
    }
}
