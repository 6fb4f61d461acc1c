/*
 * Contract for one networked health holder: a clamped hit-point value, a view id and its game
 * object, plus team, collider and messaging roles; Damage returns a bool result.
 */
using UnityEngine;
using Photon.Pun;
namespace CyreLor
{
    /// <summary>
    /// Interface to HitPointsSystem
    /// </summary>
    public interface IHitPointsSystem : ISender, ISubscriber, ICollider, ITeam
    {
        Clamper HitPoints { get; }
        int ViewID { get; }
        GameObject GameObject { get; }
        bool Damage(int performerId, int colliderType, float damage);
    }
}
