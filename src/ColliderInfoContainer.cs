/*
 * Maps Unity colliders to ColliderInfo records in one dictionary keyed by each record's own
 * Collider. GetInfo returns null for colliders that were never registered. The collidable-object
 * members satisfy the interface with no effect, and GetCollider always returns null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public class ColliderInfoContainer : StaticBehaviour, IColliderInfoContainer, ICollidersContainer
    {

        Dictionary<Collider, ColliderInfo> dictionary = new Dictionary<Collider, ColliderInfo>();

        public override StaticType StaticType => StaticType.CollidersContainer;

        public void Register(ColliderInfo info)
        {
            // Uses indexer assignment, so registering the same collider again replaces its record
            // instead of throwing.
            dictionary[info.Collider] = info;
        }

        public void UnRegister(ColliderInfo info)
        {
            dictionary.Remove(info.Collider);
        }

        public ColliderInfo GetInfo(Collider collider)
        {
            ColliderInfo info = null;
            dictionary.TryGetValue(collider, out info);
            return info;
        }

        public void AddCollidable(Collider[] colliders, ICollider obj)
        {
        }

        public void AddCollidable(Collider collider, ICollider obj)
        {
        }

        public void RemoveCollidable(Collider[] colliders)
        {
        }

        public ICollider GetCollider(Collider collider)
        {
            return null;
        }
    }
}
