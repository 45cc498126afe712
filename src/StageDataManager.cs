/*
 * Loads the StageData table from Resources and creates one StageData per non-empty line, which
 * also loads or creates that stage's save file. It returns the list plus an Id-keyed dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaRa;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StageDataManager
{
    public static void GenerateData(out List<StageData> list, out Dictionary<string, StageData> dictionary)
    {
        list = new List<StageData>();
        dictionary = new Dictionary<string, StageData>();

        string path = PathUtil.GetTableDataPath();
        string name = "StageData";
        string fileFullName = string.Format("{0}{1}", path, name);
        TextAsset textAsset = Resources.Load(fileFullName, typeof(TextAsset)) as TextAsset;
        string[] lines = textAsset.text.Split(new char[]{'\n'});
        foreach(string line in lines)
        {
            string dataLine = line.Trim();
            if(dataLine.Length > 0)
            {
                StageData newData = new StageData(dataLine);
                list.Add(newData);
            }
        }
        // Duplicate stage Ids make ToDictionary throw ArgumentException, by which point every row
        // has already written or read its file.
        dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
    }
}
