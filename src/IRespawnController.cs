/*
 * Static registry of spawn points: GetPoint picks one point for a team with a checkDistance that
 * defaults to 2, and GetNear returns a list for a team, position, radius and count.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public interface IRespawnController : IStatic
    {
        void Register(Spawn spawn);
        void UnRegister(Spawn spawn);
        Transform GetPoint(int team, float checkDistance = 2f);
        List<Transform> GetNear(int team, Vector3 position, float radius, int count);
    }
}
