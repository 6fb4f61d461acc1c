using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Maps Unity colliders to their ICollider owners.
    /// </summary>
    public interface ICollidersContainer : IStatic
    {
        void AddCollidable(Collider[] colliders, ICollider obj);
    }
}
