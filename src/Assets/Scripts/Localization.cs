using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// Texts of the game by key, from Resources/Localization.txt: one "key=text" line a key.
    /// </summary>
    public class Localization
    {
        private static Dictionary<String, String> _texts = null;

        /// <summary>
        /// The text for key; an unknown key comes back as itself.
        /// </summary>
        public static String GetLocalizedText(String key)
        {
            if (_texts == null)
            {
                _texts = Resources.Load<TextAsset>("Localization").text
                    .Split('\n', StringSplitOptions.RemoveEmptyEntries)
                    .Select(line => line.Split('=', 2))
                    .ToDictionary(parts => parts[0], parts => parts[1].TrimEnd('\r'));
            }

            return _texts.TryGetValue(key, out String text) ? text : key;
        }
    }
}
