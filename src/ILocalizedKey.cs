/*
 * Contract for a localization key with a preload flag and its localization type.
 */
using System;

namespace CyreLor
{
    public interface ILocalizedKey
    {
        bool IsPreload { get; }

        LocalizationType Type { get; }
    }
}
