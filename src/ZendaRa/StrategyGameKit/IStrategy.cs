/*
 * Contract for a combat unit's stats: health, defence, attack and buffs, with hooks to set health
 * and recompute properties.
 */
using System.Collections.Generic;
using ZendaRa;
namespace ZendaRa.StrategyGameKit
{
    public interface IStrategy
    {
        int MaxBlood { get; set; }
        int Blood { get; }
        int DefenceValue { get; set; }
        int AttackValue { get; set; }

        List<Buff> BuffList { get; set; }

        void SetBlood(int blood, bool showUI);
        void OnHPChanged(int value);

        void CalculateProperty();
    }
}
