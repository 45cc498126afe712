/*
 * Loads the RechargeData table from Resources and returns its rows as RechargeData objects, both
 * in file order and keyed by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaRa;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RechargeDataManager
{
    public static void GenerateData(out List<RechargeData> list, out Dictionary<string, RechargeData> dictionary)
    {
        list = new List<RechargeData>();
        dictionary = new Dictionary<string, RechargeData>();

        string path = PathUtil.GetTableDataPath();
        string name = "RechargeData";
        string fileFullName = string.Format("{0}{1}", path, name);
        TextAsset textAsset = Resources.Load(fileFullName, typeof(TextAsset)) as TextAsset;
        string[] lines = textAsset.text.Split(new char[]{'\n'});
        foreach(string line in lines)
        {
            // Only spaces and '\r' are trimmed, so tabs at either end stay and empty edge columns
            // keep their positions for the constructor.
            string dataLine = line.Trim(' ', '\r');
            if(dataLine.Length > 0)
            {
                RechargeData newData = new RechargeData(dataLine);
                list.Add(newData);
            }
        }
        // ToDictionary throws ArgumentException on a repeated Id.
        dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
    }
}
