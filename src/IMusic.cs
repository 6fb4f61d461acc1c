/*
 * Static music service that plays music selected by a placement string.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IMusic : IStatic
    {
        void Play(string placement);
    }
}
