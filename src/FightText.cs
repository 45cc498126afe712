/*
 * Pooled fight-text object whose one-time setup only runs PoolObject's own.
 */
using UnityEngine;
using ZendaRa;

public class FightText : PoolObject
{
    public override void InitOnce()
    {
        base.InitOnce();
    }
}
