/*
 * Event data for an HP change holding the change amount and, when the two-argument constructor is
 * used, the DamageInfo behind it; otherwise damageInfo stays null.
 */
using System;
using ZendaRa.StrategyGameKit;

/// <summary>
/// 角色改变HP值得事件参数
/// </summary>
public class ChangeHPEventArgs : EventArgs
{
    public float changeValue;
    /// <summary>
    /// 伤害信息
    /// </summary>
    public DamageInfo damageInfo;
    public ChangeHPEventArgs(float changeValue)
    {
        this.changeValue = changeValue;
    }
    public ChangeHPEventArgs(float changeValue, DamageInfo damageInfo)
    {
        this.changeValue = changeValue;
        this.damageInfo = damageInfo;
    }
}
