/*
 * Holds one MonsterData row. The string constructor splits a tab-separated line into fifteen
 * columns. Three columns become SkillType preferences, each paired with a rate, and the four stats
 * are read as invariant-culture floats. Columns 3 and 14 go through TableUtil.LoadStringArray.
 */
using System;
using System.Globalization;
using ZendaRa;
using UnityEngine;
public class MonsterData : ZendaRaObject
{
    public string Id;
    public string name;
    public string describe;
    public string[] part;
    public SkillType skillPrefer1;
    public float preferRate1;
    public SkillType skillPrefer2;
    public float preferRate2;
    public SkillType skillPrefer3;
    public float preferRate3;
    public float HP;
    public float ATK;
    public float DEF;
    public float DOG;
    public string[] skills;

    public MonsterData() { }

    public MonsterData(string line)
    {
        string[] values = line.Split('\t');
        this.Id = values[0];
        this.name = values[1];
        this.describe = values[2];
        this.part = TableUtil.LoadStringArray(values[3]);
        // A float parse followed by an int cast truncates, so "1.0" gives SkillType value 1; the
        // same holds for the other two preferences.
        this.skillPrefer1 = (SkillType)(int)float.Parse(values[4], CultureInfo.InvariantCulture);
        this.preferRate1 = float.Parse(values[5], CultureInfo.InvariantCulture);
        this.skillPrefer2 = (SkillType)(int)float.Parse(values[6], CultureInfo.InvariantCulture);
        this.preferRate2 = float.Parse(values[7], CultureInfo.InvariantCulture);
        this.skillPrefer3 = (SkillType)(int)float.Parse(values[8], CultureInfo.InvariantCulture);
        this.preferRate3 = float.Parse(values[9], CultureInfo.InvariantCulture);
        // Stats are floats read with '.' as the decimal separator whatever the device culture, so
        // "12.5" stays 12.5.
        this.HP = float.Parse(values[10], CultureInfo.InvariantCulture);
        this.ATK = float.Parse(values[11], CultureInfo.InvariantCulture);
        this.DEF = float.Parse(values[12], CultureInfo.InvariantCulture);
        this.DOG = float.Parse(values[13], CultureInfo.InvariantCulture);
        this.skills = TableUtil.LoadStringArray(values[14]);
    }


}
