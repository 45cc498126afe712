using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Table cells in the comma form of ExtensionMethods: "a,b,c" for a list, "x,y" for a Vector2.
    /// ToString and LoadStringArray round-trip; an empty cell is an empty list.
    /// </summary>
    public static class TableUtil
    {
        public static string[] LoadStringArray(string s)
        {
            if (s == string.Empty)
            {
                return new string[0];
            }
            return s.ToArray();
        }

        public static Vector2 LoadVector2(string s)
        {
            return s.ToVector2();
        }

        public static string ToString(string[] array)
        {
            return array.ArrayToString();
        }
    }
}
