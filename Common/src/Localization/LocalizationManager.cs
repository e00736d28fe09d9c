using System.Collections.Generic;
using UnityEngine;

namespace Localization
{
    /// <summary>
    /// Gives the game's texts, read from Resources/Localization/English.txt, one "Key=Text" a line.
    /// </summary>
    public class LocalizationManager
    {
        static LocalizationManager m_instance;

        readonly Dictionary<string, string> m_strings = new Dictionary<string, string>();

        public static LocalizationManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new LocalizationManager();
                }

                return m_instance;
            }
        }

        LocalizationManager()
        {
            foreach (string line in Resources.Load<TextAsset>("Localization/English").text.Split('\n'))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    m_strings[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
                }
            }
        }

        /// <summary>
        /// Gives the key's text, or the key itself when the file lacks it.
        /// </summary>
        public string GetString(string key)
        {
            string text;
            return m_strings.TryGetValue(key, out text) ? text : key;
        }
    }
}
