using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// String arrays in PlayerPrefs, stored as one string of "length:text" entries so any text
    /// survives the round trip.
    /// </summary>
    public static class PlayerPrefsX
    {
        public static bool SetStringArray(string key, string[] stringArray)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in stringArray)
            {
                sb.Append(s.Length).Append(':').Append(s);
            }
            PlayerPrefs.SetString(key, sb.ToString());
            return true;
        }

        /// <summary>
        /// A missing key gives an empty array.
        /// </summary>
        public static string[] GetStringArray(string key)
        {
            List<string> list = new List<string>();
            string stored = PlayerPrefs.GetString(key, string.Empty);
            int i = 0;
            while (i < stored.Length)
            {
                int colon = stored.IndexOf(':', i);
                int length = int.Parse(stored.Substring(i, colon - i));
                list.Add(stored.Substring(colon + 1, length));
                i = colon + 1 + length;
            }
            return list.ToArray();
        }
    }
}
