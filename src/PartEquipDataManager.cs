/*
 * Loads the PartEquipData table from Resources, builds one PartEquipData per non-empty line, and
 * returns them both in file order and keyed by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaRa;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PartEquipDataManager
{
    public static void GenerateData(out List<PartEquipData> list, out Dictionary<string, PartEquipData> dictionary)
    {
        list = new List<PartEquipData>();
        dictionary = new Dictionary<string, PartEquipData>();

        string path = PathUtil.GetTableDataPath();
        string name = "PartEquipData";
        string fileFullName = string.Format("{0}{1}", path, name);
        TextAsset textAsset = Resources.Load(fileFullName, typeof(TextAsset)) as TextAsset;
        string[] lines = textAsset.text.Split(new char[]{'\n'});
        foreach(string line in lines)
        {
            // Trim() drops surrounding whitespace, including tabs and the '\r' left by CRLF line
            // endings, and blank lines are skipped.
            string dataLine = line.Trim();
            if(dataLine.Length > 0)
            {
                PartEquipData newData = new PartEquipData(dataLine);
                list.Add(newData);
            }
        }
        // Replaces the empty dictionary made above. Keys are each item's Id after any saved value
        // replaced it, and ToDictionary throws ArgumentException if two rows share an Id.
        dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
    }
}
