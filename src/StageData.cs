/*
 * Holds one stage table row whose ClearCount alone is kept in a per-stage Protobuf save file. The
 * constructor parses the row, then writes the table's ClearCount as the first save or replaces it
 * with the saved one. The ClearCount setter rewrites the file on each change.
 */
using System;
using System.IO;
using System.Linq;
using ZendaRa;
using DG.Tweening;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;

public class StageData : ZendaRaObject
{
    public string Id;
    public int CoinReward;
    public string EquipReward;
    public int Level;
    public string MonsterID;
    public string picture;
    public string NextLevel;
    public string Name;
    public string Description;
    public int ExpProvide;
    private int _ClearCount;
    //Local

    private string filePath;

    public StageData()
    {

    }

    public StageData(string line)
    {
        string[] ps;
        ps = line.Split('\t');
        Id = ps[0];
        CoinReward = int.Parse(ps[1]);
        EquipReward = ps[2];
        Level = int.Parse(ps[3]);
        MonsterID = ps[4];
        picture = ps[5];
        NextLevel = ps[6];
        Name = ps[7];
        Description = ps[8];
        ExpProvide = int.Parse(ps[9]);
        // Column 10 only seeds ClearCount for a stage that has no save file yet.
        _ClearCount = int.Parse(ps[10]);

        // Stage Id "3" saves to "<persistentDataPath>/StageData_3". Id stays the table value,
        // since it is not persisted.
        filePath = Application.persistentDataPath + "/StageData_" + Id;
        if (!File.Exists(filePath))
        {
            WriteToProtobuf();
        }
        else
        {
            ReadFromProtobuf();
        }
    }

    //Local
    public int ClearCount
    {
        get { return _ClearCount; }
        set
        {
            _ClearCount = value;
            WriteToProtobuf();
        }
    }
    //Local
    public void ReadFromProtobuf()
    {
        byte[] dataBytes = File.ReadAllBytes(filePath);
        LocalProto.StageDataLocalPB message = LocalProto.StageDataLocalPB.Parser.ParseFrom(dataBytes);
        // An empty file or a missing field loads as 0.
        _ClearCount = message.ClearCount;
    }
    //Local
    public void WriteToProtobuf()
    {
        LocalProto.StageDataLocalPB message = new LocalProto.StageDataLocalPB();
        message.ClearCount = _ClearCount;

        byte[] tbuf;
        using (MemoryStream tms = new MemoryStream())
        {
            message.WriteTo(tms);
            tbuf = tms.ToArray();
        }
        File.WriteAllBytes(filePath, tbuf);
    }
}
