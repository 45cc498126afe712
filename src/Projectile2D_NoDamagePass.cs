/*
 * Calls Land once the projectile falls below a height after more than 0.2 seconds of life: y -1.95
 * when it has a target, otherwise the stored target position's y. Its trigger handler hits each
 * character at most once until targetHashSet is cleared and, unlike the base handler, has no
 * ground branch and does not call ReadyLaunchDamageBox.
 */
using System;
using DG.Tweening;
using UnityEngine;
using ZendaRa.StrategyGameKit;
using ZendaRa;

/// <summary>
/// 不会穿过的飞行器
/// </summary>
public class Projectile2D_NoDamagePass : Projectile2D
{
    private string[] damageBoxArray;

    /// <summary>
    /// 真实飞行时间
    /// </summary>
    private float liveTime;

    public override void Init(BaseCharacter parent, ProjectileInfo projectileInfo, EventHandler<AttackEventArgs> AttackEvent)
    {
        liveTime = 0;
    }

    private void Update()
    {
        liveTime += Time.deltaTime;
        if (target != null)
        {
            // Without the 0.2 second check, a shot that starts below the threshold would call Land
            // on its first frame.
            if (transform.position.y < -1.95f && liveTime > 0.2f)
            {
                Land();
            }
        }
        else
        {
            if (transform.position.y < targetPosition.y && liveTime > 0.2f)
            {
                Land();
            }
        }
    }

    private void Land()
    {
    }


    protected override void OnTriggerEnter2D(Collider2D collider)
    {
        BaseCharacter otherCharacter = collider.GetCharacter();
        if (otherCharacter == null)
        {
            return;
        }

        int instanceId = collider.GetCharacter().InstanceId;
        if (targetHashSet.Contains(instanceId))
        {
            return;
        }

        targetHashSet.Add(instanceId);
        hitEventArgs.Collider2D = collider;
        hitEventArgs.Projectile_Evo = this;
        otherCharacter.OnHit(hitEventArgs);
    }
    
    private void ClearHashSet()
    {
        TargetDamagedHashSet.Clear();
    }
}
