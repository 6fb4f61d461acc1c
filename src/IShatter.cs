/*
 * Object that shatters at a given point.
 */
using UnityEngine;
namespace CyreLor
{
    public interface IShatter
    {
        void Shatter(Vector3 point);
    }
}
