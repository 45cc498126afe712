/*
 * Holds one recharge table row parsed from three tab-separated columns: an Id, a diamond amount
 * read with int.Parse, and a recharge id. Nothing is saved.
 */
using System;
using ZendaRa;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RechargeData : ZendaRaObject
{
    public string Id;
    public int diamondCount;
    public string rechargeId;

    public RechargeData()
    {

    }

    public RechargeData(string line)
    {
        string[] ps;
        ps = line.Split('\t');
        Id = ps[0];
        diamondCount = int.Parse(ps[1]);
        rechargeId = ps[2];
    }

}
