/*
 * Bundles the inputs for spawning one damage box, from its attack id and parent projectile to its
 * effect object, follow bone and team order.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;
using ZendaRa;

/// <summary>
/// 爆炸盒的数据结构
/// </summary>
public class DamageBoxInfo
{
    public string AttackId;

    public Projectile2D ParentProjectile;

    public float angle;

    public Collider2D Collider2D;

    public Vector3 CollisionPosition;

    public GameObject DamageBoxEffectGameObject;

    /// <summary>
    /// 输出到跟随的骨骼名
    /// </summary>
    public string FollowBoneName;

    /// <summary>
    /// DamageBox2D.Remove treats equal x and y as the last damage box of an attack.
    /// </summary>
    public int2 orderInTeam;

    /// <summary>
    /// 是否使用本地已经实例化的，而不是重新实例化一个
    /// </summary>
    public bool UseExistPrefab;

    /// <summary>
    /// Resets every field except angle and CollisionPosition.
    /// </summary>
    public void Clear()
    {
        AttackId = null;
        ParentProjectile = null;
        Collider2D = null;
        DamageBoxEffectGameObject = null;
        FollowBoneName = null;
        orderInTeam = int2.Null;
        UseExistPrefab = false;
    }
}
