/*
 * Holds one row of the AIData table: the constructor splits a tab-separated line and fills the
 * seven fields from columns 0 to 6 in order.
 */
using ZendaRa;
using System;
using System.Globalization;


public class AIData : ZendaRaObject
{
	//基础
    public string Id;
    public int triggerTimes;
    public float triggerChance;
    public bool forward;
    public float dodgeDistancemin;
    public float dodgeDistancemax;
    public string animationName;

	public AIData(){}

    public AIData(string line)
    {
        string[] values = line.Split('\t');
        this.Id = values[0];
        this.triggerTimes = Int32.Parse(values [1]);
        this.triggerChance = float.Parse(values [2], CultureInfo.InvariantCulture);
        // Any text other than exactly "0", even an empty field, sets forward to true.
        this.forward = values [3] == "0" ? false : true;
        this.dodgeDistancemin = float.Parse(values [4], CultureInfo.InvariantCulture);
        this.dodgeDistancemax = float.Parse(values [5], CultureInfo.InvariantCulture);
        this.animationName = values[6];
    }
}
