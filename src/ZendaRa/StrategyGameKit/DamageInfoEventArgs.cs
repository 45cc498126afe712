/*
 * Event data wrapping a DamageInfo that only this class or a subclass can set, through a
 * constructor or UpdateDamageInfoEventArgs, so one instance can be reused for a new hit.
 */
using System;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 带伤害信息的事件参数
    /// </summary>
    public class DamageInfoEventArgs : EventArgs
    {
        public DamageInfoEventArgs() { }
        public DamageInfoEventArgs(DamageInfo damageInfo)
        {
            DamageInfo = damageInfo;
        }
        /// <summary>
        /// 伤害信息
        /// </summary>
        public DamageInfo DamageInfo { get; protected set; }
        public virtual void UpdateDamageInfoEventArgs(DamageInfo damageInfo)
        {
            DamageInfo = damageInfo;
        }
    }
}
