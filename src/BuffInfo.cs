/*
 * Pairs a BuffData with an optional override value; the one-argument constructor leaves the
 * override off, the two-argument one turns it on.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;
using ZendaRa;

public class BuffInfo
{
    public BuffData BuffData;

    public bool OverrideValue;

    public float OverridedValue;

    public BuffInfo(BuffData buffData)
    {
        BuffData = buffData;
        OverrideValue = false;
    }

    public BuffInfo(BuffData buffData, float overridedValue)
    {
        BuffData = buffData;
        OverrideValue = true;
        OverridedValue = overridedValue;
    }
}
