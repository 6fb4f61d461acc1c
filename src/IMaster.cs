/*
 * Static match master that also has a team: it keeps hit-point systems added and removed, finds
 * players by owner id, reports kills by transform and damage by performer and target id with a
 * collider type, and holds a clamped timer plus team-damage and respawn switches.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IMaster : ITeam, IStatic
    {
        CustomizeType[] SyncItems { get; }
        INetPlayer GetPlayerByOwnerID(int id);
        void AddHPSystem(IHitPointsSystem hpSystem);
        void RemoveHPSystem(IHitPointsSystem hpSystem);
        void TransmitKill(Transform transform);
        void Damage(int performerId, int targetId, float damage, ColliderType colliderType);

        Clamper Timer { get; set; }
        bool TeamDamage { get; set; }
        bool Respawn { get; set; }
    }
}
