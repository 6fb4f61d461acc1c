/*
 * Static sound service: Play by id returns the AudioSource used, GetClip returns a clip.
 */
using UnityEngine;

namespace CyreLor
{
    public interface ISounds : IStatic
    {
        GameObject GameObject { get; }
        AudioSource Play(int id, params object[ ] parameters);
        AudioClip GetClip(int id);
    }
}
