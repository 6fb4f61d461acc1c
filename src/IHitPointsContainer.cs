/*
 * Static service that hit-point systems register with and unregister from; Damage and Respawn take
 * a view id that names the target.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IHitPointsContainer : IStatic
    {
        void Register(HitPointsSystem hpSystem);
        void UnRegister(HitPointsSystem hpSystem);
        /// <summary>
        /// The argument order here is view id, damage, performer, collider type, unlike
        /// IHitPointsSystem.Damage and IDamageHandler.Damage; an int passed into the float damage
        /// slot still compiles, so a swapped call is not caught by the compiler.
        /// </summary>
        void Damage(int viewId, float damage, int performerId, int colliderType);
        void Respawn(int viewId, Vector3 position, Quaternion rotation);
    }
}
