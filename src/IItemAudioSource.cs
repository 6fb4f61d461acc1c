/*
 * Messaging object exposing a Unity AudioSource together with its source type.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IItemAudioSource : ISender
    {
        AudioSourceType Type { get; }
        AudioSource Audio { get; }
    }
}
