/*
 * Loads the AttackData table from Resources and returns its rows as a list in file order and as a
 * dictionary keyed by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZendaRa;

public class AttackDataManager
{
    public static void GenerateData(out List<AttackData> list, out Dictionary<string, AttackData> dictionary)
    {
        list = new List<AttackData>();
        dictionary = new Dictionary<string, AttackData>();

        string tableDataPath = PathUtil.GetTableDataPath();
        string tableName = "AttackData";

        string localPath = string.Format("{0}{1}", tableDataPath, tableName);
        // A missing asset makes this null, and the .text read then throws.
        TextAsset textAsset = Resources.Load(localPath, typeof(TextAsset)) as TextAsset;

        string[] lines = textAsset.text.Split("\n"[0]);

        foreach (string l in lines)
        {
            // Trim() with no arguments strips tabs as well, so empty columns at either end of a
            // row are removed before the split.
            string line = l.Trim();
            if (line.Length > 0)
            {
                AttackData data = new AttackData(line);
                list.Add(data);
            }
            else
            {
                continue;
            }
        }

        dictionary = list.ToDictionary((dd) => { return dd.Id; }, (dd) => { return dd; });

    }
}
