/*
 * Holds one LevelData row keyed by ID, with two whole-number columns read by Int32.Parse and a
 * text Part column.
 */
using ZendaRa;
using System;

public class LevelData : ZendaRaObject
{
	//基础
    public string ID;
    public int Lv;
    public int Exp;
    public string Part;

	public LevelData(){}

    public LevelData(string line)
    {
        string[] values = line.Split('\t');
        this.ID = values[0];
        this.Lv = Int32.Parse(values [1]);
        this.Exp = Int32.Parse(values [2]);
        this.Part = values[3];

    }
}
