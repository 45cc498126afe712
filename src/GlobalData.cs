/*
 * Holds one GlobalData row: an Id and one float read with the invariant culture from the second
 * column.
 */
using ZendaRa;
using System;
using System.Globalization;

public class GlobalData : ZendaRaObject
{
    public string Id;
    public float value;

	public GlobalData(){}

    public GlobalData(string line)
    {
        string[] values = line.Split('\t');
        this.Id = values[0];
        this.value = float.Parse(values[1], CultureInfo.InvariantCulture);
    }
}
