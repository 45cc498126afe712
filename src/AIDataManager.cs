using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZendaRa;

public class AIDataManager
{
    /// <summary>
    /// Every non-blank line is parsed as data, so the table must not contain a header row. A
    /// missing resource throws when .text is read, and a duplicate Id makes ToDictionary throw.
    /// </summary>
    public static void GenerateData(out List<AIData> list, out Dictionary<string, AIData> dictionary)
    {
        list = new List<AIData>();
        dictionary = new Dictionary<string, AIData>();

        string tableDataPath = PathUtil.GetTableDataPath();
        string tableName = "AIData";

        string localPath = string.Format("{0}{1}", tableDataPath, tableName);
        TextAsset textAsset = Resources.Load(localPath, typeof(TextAsset)) as TextAsset;

        string[] lines = textAsset.text.Split("\n"[0]);

        foreach (string l in lines)
        {
            // Trim removes the '\r' left over from CRLF files and keeps trailing tabs, so a row
            // whose last column is empty keeps that field.
            string line = l.Trim(' ', '\r');
            if (line.Length > 0)
            {
                AIData data = new AIData(line);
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
