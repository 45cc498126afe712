/*
 * Holds one ExpRecharge row: an Id and two integers read from the second and third tab-separated
 * columns.
 */
using ZendaRa;
using System;

public class ExpRecharge : ZendaRaObject
{
    public string Id;
    public int ExpCount;
    public int rechargeId;

	public ExpRecharge(){}

    public ExpRecharge(string line)
    {
        string[] values = line.Split('\t');
        this.Id = values[0];
        this.ExpCount = Int32.Parse(values [1]);
        this.rechargeId = Int32.Parse(values [2]);

    }
}
