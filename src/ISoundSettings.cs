/*
 * Subscriber that plays an effect target, optionally at a position.
 */
using UnityEngine;
namespace CyreLor
{
    public interface ISoundSettings : ISubscriber
    {
        void Play(EffectTarget target);
        void Play(EffectTarget target, Vector3 position);
    }
}
