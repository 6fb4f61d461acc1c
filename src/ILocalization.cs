/*
 * Static localization service: TryLocalize returns whether a key was found and hands the text back
 * through an out value; it also lists, sets and reports the current language.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public interface ILocalization : IStatic
    {
        bool TryLocalize(string key, out string value);
        List<SystemLanguage> GetAvailableLanguages();

        void SetSystemLanguage(SystemLanguage language);
        SystemLanguage CurrentLanguage { get; }
    }
}
