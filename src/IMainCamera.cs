/*
 * Static access to the main Unity camera, its transform and effecter, a point from the camera, and
 * a settable target transform.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IMainCamera : IStatic
    {
        ICameraEffecter Effecter { get; }
        Camera Camera { get; }
        Transform Transform { get; }
        Vector3 PointFromCamera { get; }
        void SetTarget(Transform target);
    }
}
