/*
 * Event data for an attack: the attack component's id, its projectile, its damage box and the
 * current segment as an int2. Clear resets the fields to empty, null and int2.Null so one instance
 * can be refilled for the next attack instead of being rebuilt.
 */
using System;

using UnityEngine;
using ZendaRa;
using ZendaRa.StrategyGameKit;

/// <summary>
/// 攻击的事件参数
/// </summary>
public class AttackEventArgs : EventArgs
{
    /// <summary>
    /// 攻击组件的id
    /// </summary>
    public string attackId;
    /// <summary>
    /// 投射物
    /// </summary>
    public Projectile2D projectile;

    public DamageBox2D damageBox;
    /// <summary>
    /// 当前攻击的段数
    /// </summary>
    public int2 currentSegment;

    public AttackEventArgs() { }
    public AttackEventArgs(string attackId, Projectile2D projectile, DamageBox2D damageBox, int2 currentSegment)
    {
        this.attackId = attackId;
        this.projectile = projectile;
        this.damageBox = damageBox;
        this.currentSegment = currentSegment;
    }

    public void Clear()
    {
        attackId = string.Empty;
        projectile = null;
        damageBox = null;
        currentSegment = int2.Null;
    }
}
