/*
 * Event data returned after an attack; the damaged-character list stays null until a caller
 * assigns one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa.StrategyGameKit;

/// <summary>
/// 攻击返回的事件参数
/// </summary>
public class AttackReturnEventArgs : EventArgs
{
    public List<BaseCharacter> ThisAttackDamagedCharacterList;
    public AttackReturnEventArgs()
    {

    }



}
