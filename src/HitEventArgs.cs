/*
 * Carries the damage box, projectile and collider of a 2D hit; Clear sets all three to null.
 */
using System;
using UnityEngine;
using ZendaRa.StrategyGameKit;
public class HitEventArgs : EventArgs
{
    //装备攻击方的地图碰撞体
    public DamageBox2D DamageBox_Warrior;

    //装备攻击方的子弹
    public Projectile2D Projectile_Evo;

    public Collider2D Collider2D;

    public void Clear()
    {
        DamageBox_Warrior = null;
        Collider2D = null;
        Projectile_Evo = null;
    }
}
