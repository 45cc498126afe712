/*
 * Reads the GlobalData table from Resources into a list in file order and a dictionary keyed by
 * Id, one row per non-blank line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZendaRa;

public class GlobalDataManager
{
    public static void GenerateData(out List<GlobalData> list, out Dictionary<string, GlobalData> dictionary)
    {
        list = new List<GlobalData>();
        dictionary = new Dictionary<string, GlobalData>();

        // The resource path is the PathUtil table-data folder with the table name appended
        // directly, so no separator is added here.
        string tableDataPath = PathUtil.GetTableDataPath();
        string tableName = "GlobalData";

        string localPath = string.Format("{0}{1}", tableDataPath, tableName);
        TextAsset textAsset = Resources.Load(localPath, typeof(TextAsset)) as TextAsset;

        string[] lines = textAsset.text.Split("\n"[0]);

        foreach (string l in lines)
        {
            string line = l.Trim();
            if (line.Length > 0)
            {
                GlobalData data = new GlobalData(line);
                list.Add(data);
            }
            else
            {
                continue;
            }
        }

        // Duplicate Ids make ToDictionary throw.
        dictionary = list.ToDictionary((dd) => { return dd.Id; }, (dd) => { return dd; });

    }
}
