/*
 * Death event data. The constructors set the dead character and team, or only the team. Killer is
 * set only through its property and is otherwise null.
 */
using System;
using UnityEngine;
using ZendaRa.StrategyGameKit;

/// <summary>
/// 死亡事件参数
/// </summary>
public class DeathEventArgs : EventArgs
{
    /// <summary>
    /// 击杀者
    /// </summary>
    public BaseCharacter Killer { get; set; }

    /// <summary>
    /// 死亡角色
    /// </summary>
    public BaseCharacter Character { get; set; }

    /// <summary>
    ///阵营
    /// </summary>
    public TeamType TeamType { get; set; }

    public DeathEventArgs() { }

    public DeathEventArgs(BaseCharacter character, TeamType teamType)
    {
        Character = character;
        TeamType = teamType;
    }

    public DeathEventArgs(TeamType teamType)
    {
        TeamType = teamType;
    }
}
