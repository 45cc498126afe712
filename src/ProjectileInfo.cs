/*
 * Carries launch data for one projectile: attack id, target character and position, base position,
 * direction and team order; Clear resets all six fields to null, zero or int2.Null.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;
using ZendaRa;

public class ProjectileInfo
{
    public string AttackId;

    public BaseCharacter target;

    public Vector3 targetPosition;

    public Vector3 basePosition;

    public Vector2 direction;

    /// <summary>
    /// 飞行器在队列中的位置
    /// </summary>
    public int2 orderInTeam;

    public void Clear()
    {
        AttackId = null;
        target = null;
        targetPosition = Vector3.zero;
        basePosition = Vector3.zero;
        direction = Vector2.zero;
        orderInTeam = int2.Null;
    }
}
