/*
 * Projectile subclass whose trigger handler has an empty body, so contact runs none of the base
 * hit or ground logic; ClearHashSet empties TargetDamagedHashSet.
 */
using DG.Tweening;
using UnityEngine;
using ZendaRa.StrategyGameKit;
using ZendaRa;

/// <summary>
/// 可以穿过的飞行器
/// </summary>
public class Projectile2D_DamagePass : Projectile2D
{
    private string[] damageBoxArray;


    protected override void OnTriggerEnter2D(Collider2D collider)
    {
    }
    
    private void ClearHashSet()
    {
        TargetDamagedHashSet.Clear();
    }
}
