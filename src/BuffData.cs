/*
 * Holds one row of the BuffData table, filled column by column from a tab-separated line by the
 * string constructor.
 */
using ZendaRa;
using System;
using System.Globalization;
using UnityEngine;

public class BuffData : ZendaRaObject
{
    //基础
    public string Id;
    public string name;
    public BuffType buffType;
    public float value;
    public int roundLimit;
    public string EffectName;//特效名字
    public bool trigger;
    public float EffectTime;
    public Vector2 EffectOffset;
    public string tone;
    public float toneDelay;

    public BuffData() { }

    public BuffData(string line)
    {
        string[] values = line.Split('\t');
        this.Id = values[0];
        this.name = values[1];
        // The float parse and int cast truncate, so "2.0" and "2" both become BuffType value 2.
        this.buffType = (BuffType)(int)float.Parse(values[2], CultureInfo.InvariantCulture);
        this.value = float.Parse(values[3], CultureInfo.InvariantCulture);
        // Whole numbers only; Int32.Parse throws on "3.0".
        this.roundLimit = Int32.Parse(values[4]);
        this.EffectName = values[5];
        // Any text other than exactly "0" sets trigger to true.
        this.trigger = values[6] == "0" ? false : true;
        this.EffectTime = float.Parse(values[7], CultureInfo.InvariantCulture);
        this.EffectOffset = TableUtil.LoadVector2(values[8]);
        this.tone = values[9];
        this.toneDelay = float.Parse(values[10], CultureInfo.InvariantCulture);
    }
}
