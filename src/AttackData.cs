/*
 * Holds one row of the AttackData table. AttackDataManager.GenerateData passes each trimmed,
 * non-empty line to the string constructor, which fills every field from its tab-separated column.
 * The parameterless constructor leaves all fields at their defaults.
 */
using ZendaRa;
using System;
using System.Globalization;
using UnityEngine;

public class AttackData : ZendaRaObject
{
	//基础
    public string Id;
    public int target;
    public string Name;
    public SkillType type;
    public string Description;
    public string[] Action;
    public string PropIcon;
    public float CdBeforeUsed;
    public float SkillDemage;
    public string Buff;
    public int BuffTarget;
    public string selfEffectName;
    public float selfEffectDelay;
    public Vector2 selfEffectOffset;
    public string EffectName;
    public float EffectTime;
    public Vector2 EffectOffset;
    public float DelayTime;
    public string Tone;
    public float ToneDelay;


	public AttackData(){}

    /// <summary>
    /// There are twenty columns, indexed 0 to 19. Decimals like "0.5" are read with a '.'
    /// decimal separator whatever the device's culture.
    /// </summary>
    public AttackData(string line)
    {
        string[] values = line.Split('\t');
        this.Id = values[0];
        // Int32.Parse accepts only whole numbers, so "1.0" in this column throws a
        // FormatException; the enum column below goes through float instead.
        this.target = Int32.Parse(values [1]);
        this.Name = values [2];
        // Parsing as float and casting to int truncates toward zero, so "3" and "3.0" both give
        // SkillType value 3, and "2.7" gives 2.
        this.type = (SkillType)(int)float.Parse(values [3], CultureInfo.InvariantCulture);
        this.Description = values [4];
        this.Action = TableUtil.LoadStringArray(values [5]);
        this.PropIcon = values [6];
        this.CdBeforeUsed = float.Parse(values [7], CultureInfo.InvariantCulture);
        this.SkillDemage = float.Parse(values [8], CultureInfo.InvariantCulture);
        this.Buff = values [9];
        // This is also an Int32.Parse column, so a fraction or an empty field here throws.
        this.BuffTarget = Int32.Parse(values [10]);
		this.selfEffectName = values[11];
		this.selfEffectDelay = float.Parse(values [12], CultureInfo.InvariantCulture);
        this.selfEffectOffset = TableUtil.LoadVector2(values [13]);
		this.EffectName = values[14];
		this.EffectTime = float.Parse(values [15], CultureInfo.InvariantCulture);
        this.EffectOffset = TableUtil.LoadVector2(values [16]);
		this.DelayTime = float.Parse(values [17], CultureInfo.InvariantCulture);
        this.Tone = values[18];
        this.ToneDelay = float.Parse(values [19], CultureInfo.InvariantCulture);

    }
}
