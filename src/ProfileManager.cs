/*
 * Loads the Profile table from Resources and creates one Profile per non-empty line, each opening
 * or creating its save file. It returns them as a list and an Id-keyed dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaRa;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ProfileManager
{
    public static void GenerateData(out List<Profile> list, out Dictionary<string, Profile> dictionary)
    {
        list = new List<Profile>();
        dictionary = new Dictionary<string, Profile>();

        string path = PathUtil.GetTableDataPath();
        string name = "Profile";
        string fileFullName = string.Format("{0}{1}", path, name);
        TextAsset textAsset = Resources.Load(fileFullName, typeof(TextAsset)) as TextAsset;
        string[] lines = textAsset.text.Split(new char[]{'\n'});
        foreach(string line in lines)
        {
            string dataLine = line.Trim();
            if(dataLine.Length > 0)
            {
                Profile newData = new Profile(dataLine);
                list.Add(newData);
            }
        }
        // Keys come from each Profile's Id after any saved value replaced it, and duplicate Ids
        // make ToDictionary throw ArgumentException.
        dictionary = list.ToDictionary(dd => dd.Id, dd => dd);
    }
}
