/*
 * Read-only current and maximum health, with a change event passing itself.
 */
using System;

namespace CyreLor
{
    public interface IHP
    {
        event Action<IHP> OnChanged;
        float Current { get; }
        float Max { get; }
    }
}
