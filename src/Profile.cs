/*
 * Holds one player profile row and mirrors all thirteen of its stats into a per-profile Protobuf
 * save file. The line constructor parses the table row, then creates the save file from it or,
 * when one exists, replaces every field with the saved values, so the table only seeds new
 * profiles. Each property setter stores the value and rewrites the whole file right away, and the
 * Diamond setter also raises adsRefreshEvent afterwards. Equip id arrays are saved as single
 * strings through TableUtil and split again on load.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ZendaRa;
using DG.Tweening;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;

public class Profile : ZendaRaObject
{
    private string _Id;
    private string[] _EquipId;
    private string[] _CurrentBattleEquipId;
    private string _MainMissionProgress;
    private int _Gold;
    private int _Diamond;
    private int _Exp;
    private float _ATK;
    private float _DEF;
    private float _HP;
    private float _DOG;
    private int _GoldMax;
    private int _AdsCount;
    /// <summary>
    /// Invoked with no arguments after every Diamond change has been saved; null means no listener.
    /// </summary>
    public System.Action adsRefreshEvent;
    //Local

    private string filePath;

    public Profile()
    {

    }

    /// <summary>
    /// Expects at least 13 tab-separated columns; decimals such as "1.5" are read with a '.'
    /// separator on any locale.
    /// </summary>
    public Profile(string line)
    {
        string[] ps;
        ps = line.Split('\t');
        _Id = ps[0];
        // Columns 1 and 2 hold string lists that TableUtil.LoadStringArray turns into arrays, and
        // the same helper reads them back from the save file.
        _EquipId = TableUtil.LoadStringArray(ps[1]);
        _CurrentBattleEquipId = TableUtil.LoadStringArray(ps[2]);
        _MainMissionProgress = ps[3];
        // Integer columns use int.Parse and throw FormatException on empty or non-numeric text.
        _Gold = int.Parse(ps[4]);
        _Diamond = int.Parse(ps[5]);
        _Exp = int.Parse(ps[6]);
        _ATK = float.Parse(ps[7], CultureInfo.InvariantCulture);
        _DEF = float.Parse(ps[8], CultureInfo.InvariantCulture);
        _HP = float.Parse(ps[9], CultureInfo.InvariantCulture);
        _DOG = float.Parse(ps[10], CultureInfo.InvariantCulture);
        _GoldMax = int.Parse(ps[11]);
        _AdsCount = int.Parse(ps[12]);

        // Must be set before WriteToProtobuf or ReadFromProtobuf runs, since both use it. Id here
        // is still the table value from column 0.
        filePath = Application.persistentDataPath + "/Profile_" + Id;
        if (!File.Exists(filePath))
        {
            WriteToProtobuf();
        }
        else
        {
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

    public string[] EquipId
    {
        get { return _EquipId; }
        set
        {
            _EquipId = value;
            WriteToProtobuf();
        }
    }

    public string[] CurrentBattleEquipId
    {
        get { return _CurrentBattleEquipId; }
        set
        {
            _CurrentBattleEquipId = value;
            WriteToProtobuf();
        }
    }

    public string MainMissionProgress
    {
        get { return _MainMissionProgress; }
        set
        {
            _MainMissionProgress = value;
            WriteToProtobuf();
        }
    }

    public int Gold
    {
        get { return _Gold; }
        set
        {
            _Gold = value;
            WriteToProtobuf();
        }
    }

    public int Diamond
    {
        get { return _Diamond; }
        set
        {
            _Diamond = value;
            WriteToProtobuf();
            // Runs only after the new total is on disk, so listeners reading the profile see the
            // saved value.
            if(adsRefreshEvent != null)
            {
                adsRefreshEvent();
            }
        }
    }

    public int Exp
    {
        get { return _Exp; }
        set
        {
            _Exp = value;
            WriteToProtobuf();
        }
    }

    public float ATK
    {
        get { return _ATK; }
        set
        {
            _ATK = value;
            WriteToProtobuf();
        }
    }

    public float DEF
    {
        get { return _DEF; }
        set
        {
            _DEF = value;
            WriteToProtobuf();
        }
    }

    public float HP
    {
        get { return _HP; }
        set
        {
            _HP = value;
            WriteToProtobuf();
        }
    }

    public float DOG
    {
        get { return _DOG; }
        set
        {
            _DOG = value;
            WriteToProtobuf();
        }
    }

    public int GoldMax
    {
        get { return _GoldMax; }
        set
        {
            _GoldMax = value;
            WriteToProtobuf();
        }
    }
    //Local
    public int AdsCount
    {
        get { return _AdsCount; }
        set
        {
            _AdsCount = value;
            WriteToProtobuf();
        }
    }
    //Local
    public void ReadFromProtobuf()
    {
        // Proto3 parsing gives 0 or an empty string for fields missing from the bytes, so such a
        // field loads as 0 or "" rather than as the table value.
        byte[] dataBytes = File.ReadAllBytes(filePath);
        LocalProto.ProfileLocalPB message = LocalProto.ProfileLocalPB.Parser.ParseFrom(dataBytes);
        _Id = message.Id;
        _EquipId = TableUtil.LoadStringArray(message.EquipId);
        _CurrentBattleEquipId = TableUtil.LoadStringArray(message.CurrentBattleEquipId);
        _MainMissionProgress = message.MainMissionProgress;
        _Gold = message.Gold;
        _Diamond = message.Diamond;
        _Exp = message.Exp;
        _ATK = message.ATK;
        _DEF = message.DEF;
        _HP = message.HP;
        _DOG = message.DOG;
        _GoldMax = message.GoldMax;
        _AdsCount = message.AdsCount;
    }
    //Local
    public void WriteToProtobuf()
    {
        LocalProto.ProfileLocalPB message = new LocalProto.ProfileLocalPB();
        message.Id = _Id;
        // Arrays are flattened by TableUtil.ToString so they fit the message's string fields and
        // round-trip through LoadStringArray on read.
        message.EquipId = TableUtil.ToString(_EquipId);
        message.CurrentBattleEquipId = TableUtil.ToString(_CurrentBattleEquipId);
        message.MainMissionProgress = _MainMissionProgress;
        message.Gold = _Gold;
        message.Diamond = _Diamond;
        message.Exp = _Exp;
        message.ATK = _ATK;
        message.DEF = _DEF;
        message.HP = _HP;
        message.DOG = _DOG;
        message.GoldMax = _GoldMax;
        message.AdsCount = _AdsCount;

        byte[] tbuf;
        using (MemoryStream tms = new MemoryStream())
        {
            // WriteTo fills the MemoryStream, and ToArray copies its bytes so the file write can
            // happen after the stream is disposed.
            message.WriteTo(tms);
            tbuf = tms.ToArray();
        }
        // File.WriteAllBytes creates or truncates the file, so each save fully replaces the
        // previous one.
        File.WriteAllBytes(filePath, tbuf);
    }
}
