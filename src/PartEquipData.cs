/*
 * Holds one part-equipment row from a tab-separated table and keeps its Id, UnLock and Refresh
 * values in a per-item Protobuf save file. The line constructor fills every field from the table.
 * It then creates the save file from those values or, if the file exists, overwrites the three
 * saved fields from it, so saved state wins over table defaults. Each setter of a saved property
 * rewrites the whole file at once.
 */
using System;
using System.IO;
using System.Linq;
using ZendaRa;
using DG.Tweening;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;

public class PartEquipData : ZendaRaObject
{
    private string _Id;
    public string iconName;
    public string name;
    public string description;
    public string type;
    public string type2;
    public string skillid;
    public int eff;
    public int pre;
    public string gold;
    public string preName;
    public int preNamePriority;
    public bool rever;
    public string postName;
    public int postNamePriority;
    public string[] spriteName;
    private bool _UnLock;
    public int price;
    private bool _Refresh;
    public string TaoName;
    public string permanentEffect;
    public Vector2 permanentEffectOffset;
    //Local

    private string filePath;

    public PartEquipData()
    {

    }

    /// <summary>
    /// Expects at least 22 tab-separated columns. A flag column is false only for the exact text
    /// "0", so "1", "2" or "" all read as true.
    /// </summary>
    public PartEquipData(string line)
    {
        string[] ps;
        ps = line.Split('\t');
        _Id = ps[0];
        iconName = ps[1];
        name = ps[2];
        description = ps[3];
        type = ps[4];
        type2 = ps[5];
        skillid = ps[6];
        eff = int.Parse(ps[7]);
        pre = int.Parse(ps[8]);
        gold = ps[9];
        preName = ps[10];
        preNamePriority = int.Parse(ps[11]);
        rever = ps[12] == "0" ? false : true;
        postName = ps[13];
        postNamePriority = int.Parse(ps[14]);
        spriteName = TableUtil.LoadStringArray(ps[15]);
        _UnLock = ps[16] == "0" ? false : true;
        price = int.Parse(ps[17]);
        _Refresh = ps[18] == "0" ? false : true;
        TaoName = ps[19];
        permanentEffect = ps[20];
        permanentEffectOffset = TableUtil.LoadVector2(ps[21]);

        // Set before the save calls below, which both read filePath; for Id "12" the file is
        // "<persistentDataPath>/PartEquipData_12".
        filePath = Application.persistentDataPath + "/PartEquipData_" + Id;
        if (!File.Exists(filePath))
        {
            WriteToProtobuf();
        }
        else
        {
            // Replaces _Id, _UnLock and _Refresh with the saved values, while every other field
            // keeps the table value.
            ReadFromProtobuf();
        }
    }

    public string Id
    {
        get { return _Id; }
        set
        {
            _Id = value;
            WriteToProtobuf();
        }
    }

    //Local
    public bool UnLock
    {
        get { return _UnLock; }
        set
        {
            _UnLock = value;
            WriteToProtobuf();
        }
    }
    public bool Refresh
    {
        get { return _Refresh; }
        set
        {
            _Refresh = value;
            WriteToProtobuf();
        }
    }
    //Local
    public void ReadFromProtobuf()
    {
        byte[] dataBytes = File.ReadAllBytes(filePath);
        LocalProto.PartEquipDataLocalPB message = LocalProto.PartEquipDataLocalPB.Parser.ParseFrom(dataBytes);
        _Id = message.Id;
        _UnLock = message.UnLock;
        _Refresh = message.Refresh;
    }
    //Local
    public void WriteToProtobuf()
    {
        // Serializes all three saved fields together, so each call overwrites the file with the
        // current snapshot instead of appending to it.
        LocalProto.PartEquipDataLocalPB message = new LocalProto.PartEquipDataLocalPB();
        message.Id = _Id;
        message.UnLock = _UnLock;
        message.Refresh = _Refresh;

        byte[] tbuf;
        using (MemoryStream tms = new MemoryStream())
        {
            message.WriteTo(tms);
            tbuf = tms.ToArray();
        }
        File.WriteAllBytes(filePath, tbuf);
    }
}
