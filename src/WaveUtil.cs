/*
 * Plain data holders. CharacterUnit pairs an Id and a nextGap value with a BornConfig position,
 * and Attack pairs AttackData with its current cooldown. CharacterUnit and BornConfig also have
 * parameterless constructors that leave their fields at defaults.
 */
using UnityEngine;

[System.Serializable]
public class CharacterUnit
{
    public string Id;
    public float nextGap;
    public BornConfig bornConfig;

    public CharacterUnit(string Id, float nextGap, BornConfig bornConfig)
    {
        this.Id = Id;
        this.nextGap = nextGap;
        this.bornConfig = bornConfig;
    }

    public CharacterUnit()
    {
    }
}

public class BornConfig
{
    public Vector3 BornPosition;

    public BornConfig(Vector3 BornPosition)
    {
        this.BornPosition = BornPosition;

    }

    public BornConfig()
    {
    }
}
public class Attack
{
    public AttackData attackData;
    ///<summary>
    ///当前CD
    ///</summary>
    public float CurrentCD;

    public Attack(AttackData attackData, float currentCD)
    {
        this.attackData = attackData;
        CurrentCD = currentCD;
    }
}
