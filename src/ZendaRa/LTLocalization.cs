using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Text by key for the current language, read from the Resources text asset
    /// "Localization/&lt;LanguageType&gt;" with one "key&lt;TAB&gt;text" per line.
    /// </summary>
    public static class LTLocalization
    {
        private const string LocalizationPath = "Localization/";
        private static LanguageType languageType = LanguageType.EN;
        private static Dictionary<string, string> texts;

        /// <summary>
        /// Setting it reloads the table of the new language.
        /// </summary>
        public static LanguageType LanguageType
        {
            get { return languageType; }
            set
            {
                languageType = value;
                Init();
            }
        }

        /// <summary>
        /// Loads the table of the current language. Without its text asset every key reads as
        /// itself.
        /// </summary>
        public static void Init()
        {
            texts = new Dictionary<string, string>();
            TextAsset textAsset = Resources.Load<TextAsset>(LocalizationPath + languageType);
            if (textAsset == null)
            {
                Debugx.LogError("no localization table at " + LocalizationPath + languageType);
                return;
            }
            foreach (string line in textAsset.text.Split('\n'))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                {
                    texts[line.Substring(0, tab)] = line.Substring(tab + 1).TrimEnd('\r');
                }
            }
        }

        /// <summary>
        /// A key missing from the table is returned as it is.
        /// </summary>
        public static string GetText(string key)
        {
            if (texts == null)
            {
                Init();
            }
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
