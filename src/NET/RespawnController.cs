/*
 * Keeps the Spawn points added by Register and picks them by team: GetPoint takes a random point
 * clear of every PController unit, and GetNear takes the closest points within a radius.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// Spawn points by team (StaticType.RespawnController).
    /// </summary>
    public class RespawnController : StaticBehaviour, IRespawnController
    {
        List<Spawn> spawns;

        List<Spawn> Spawns => spawns ?? (spawns = new List<Spawn>());

        #region IRespawnController
        public void Register(Spawn spawn)
        {
            // Duplicates are ignored, so a point registered twice is not picked twice as often.
            if (!Spawns.Contains(spawn))
                Spawns.Add(spawn);
        }

        public void UnRegister(Spawn spawn)
        {
            Spawns.Remove(spawn);
        }

        /// <summary>
        /// A random point of the team with no unit within checkDistance, or any point of the team
        /// when all are taken; null when the team has none.
        /// </summary>
        public Transform GetPoint(int team, float checkDistance = 2f)
        {
            var points = Spawns.Where(s => s.Team == team).Select(s => s.transform).ToList();
            if (points.Count == 0)
            {
                Debug.LogErrorFormat(this, "No spawn point for team {0}", team);
                return null;
            }

            var units = FindObjectsOfType<PController>();
            // A point is free only when every unit, this client's included, is farther than
            // checkDistance; with 2, a unit 1.5 away takes it.
            var free = points.Where(p => units.All(u => Vector3.Distance(u.transform.position, p.position) > checkDistance)).ToList();
            if (free.Count > 0)
                points = free;

            // The integer Random.Range excludes its maximum, so any index from 0 to Count-1 can
            // come out.
            return points[Random.Range(0, points.Count)];
        }

        public List<Transform> GetNear(int team, Vector3 position, float radius, int count)
        {
            // Points exactly at radius count; the nearest come first, at most count of them.
            return Spawns.Where(s => s.Team == team && Vector3.Distance(s.transform.position, position) <= radius)
                .OrderBy(s => Vector3.Distance(s.transform.position, position))
                .Take(count).Select(s => s.transform).ToList();
        }
        #endregion

        public override StaticType StaticType => StaticType.RespawnController;
    }
}
