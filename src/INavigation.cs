/*
 * Static pathfinding service: GetWay returns a new point array, GetWayNonAlloc instead fills a
 * caller-supplied array and returns an int, and GetPoint maps a single point.
 */
using UnityEngine;

namespace CyreLor
{
    public interface INavigation : IStatic
    {
        Vector3[] GetWay(Vector3 origin, Vector3 point, IAI ai);
        int GetWayNonAlloc(Vector3 origin, Vector3 point, IAI ai, Vector3[] way);
        Vector3 GetPoint(Vector3 point);
    }
}
