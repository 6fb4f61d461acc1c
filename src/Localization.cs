/*
 * Serves texts by key for one language at a time and loads them from Resources JSON files on first
 * use. The language is resolved once: the system language if any folder holds a file for it, else
 * the configured default. SetSystemLanguage sets the language and clears the loaded texts, so the
 * next lookup reloads them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Texts by key (StaticType.Localization). A language is available when a file
    /// &lt;folder&gt;/&lt;SystemLanguage&gt;.json ({ "key": "text", ... }) exists under Resources
    /// in one of the folders; later folders add to and override earlier ones.
    /// </summary>
    public class Localization : StaticBehaviour, ILocalization
    {
        #region Fields
        [SerializeField] private List<string> folders = new List<string> { "Localization" };
        [SerializeField] private SystemLanguage defaultLanguage = SystemLanguage.English;

        private SystemLanguage? current;
        private Dictionary<string, string> texts;
        #endregion

        #region Properties
        public override StaticType StaticType => StaticType.Localization;
        public List<string> Folders => folders;
        /// <summary>
        /// Example: a French system with only English.json in the folders falls back to
        /// defaultLanguage.
        /// </summary>
        public SystemLanguage CurrentLanguage => current ?? (current = GetAvailableLanguages().Contains(Application.systemLanguage) ? Application.systemLanguage : defaultLanguage).Value;
        private Dictionary<string, string> Texts => texts ?? (texts = Load(CurrentLanguage));
        #endregion

        #region Public
        public bool TryLocalize(string key, out string value)
        {
            return Texts.TryGetValue(key, out value);
        }

        public List<SystemLanguage> GetAvailableLanguages()
        {
            var result = new List<SystemLanguage>();
            foreach (SystemLanguage language in Enum.GetValues(typeof(SystemLanguage)))
            {
                // The scan reruns on every call; Contains stops an enum value that appears twice
                // in GetValues from being added twice.
                if (!result.Contains(language) && folders.Exists(x => Resources.Load<TextAsset>(x + "/" + language) != null)) result.Add(language);
            }
            return result;
        }

        public void SetSystemLanguage(SystemLanguage language)
        {
            // Logged before the assignment, so reading CurrentLanguage here can still resolve the
            // previous language first.
            Debug.LogFormat("Localization: {0} -> {1}", CurrentLanguage, language);
            current = language;
            // A language with no files loads as an empty table, and then every TryLocalize returns
            // false.
            texts = null;
        }
        #endregion

        #region Auxilary
        private Dictionary<string, string> Load(SystemLanguage language)
        {
            var result = new Dictionary<string, string>();
            foreach (var folder in folders)
            {
                var file = Resources.Load<TextAsset>(folder + "/" + language);
                if (file == null) continue;
                // Later folders overwrite earlier keys; a value that is not a string is stored as
                // null.
                foreach (var pair in JsonHelper.FromJSON(file.text)) result[pair.Key] = pair.Value as string;
            }
            return result;
        }
        #endregion
    }
}
