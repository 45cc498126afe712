using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZendaRa;

public class IapProductManager
{
    /// <summary>
    /// Table rules are the same as for AIDataManager: no header row and unique Ids; a trailing
    /// empty column is kept.
    /// </summary>
    public static void GenerateData(out List<IapProduct> list, out Dictionary<string, IapProduct> dictionary)
    {
        list = new List<IapProduct>();
        dictionary = new Dictionary<string, IapProduct>();

        string tableDataPath = PathUtil.GetTableDataPath();
        string tableName = "IapProduct";

        string localPath = string.Format("{0}{1}", tableDataPath, tableName);
        TextAsset textAsset = Resources.Load(localPath, typeof(TextAsset)) as TextAsset;

        // Splits on '\n' only; the Trim below removes any '\r' and keeps the tabs.
        string[] lines = textAsset.text.Split("\n"[0]);

        foreach (string l in lines)
        {
            string line = l.Trim(' ', '\r');
            if (line.Length > 0)
            {
                IapProduct data = new IapProduct(line);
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
