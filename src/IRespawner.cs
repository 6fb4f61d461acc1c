/*
 * Contract for a respawning unit: team, obstruction size, clamped respawn time, initial position
 * and rotation, a settable spawn tag and a transform, plus PickSpawnPoint.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IRespawner : ISender, ISubscriber
    {
        int Team { get; }
        float ObstructionSize { get; }
        Clamper RespawnTime { get; }

        Vector3 InitialPosition { get; }
        Quaternion InitialRotation { get; }
        string SpawnTag { get; set; }
        Transform Transform { get; }

        void PickSpawnPoint();
    }
}
