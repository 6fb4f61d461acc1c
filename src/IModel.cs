/*
 * Contract for a spawned model: parent position and angles, its own transform, the
 * inverse-kinematics elements and animator controller it carries, a lookup of those elements by
 * view type, reparenting at a model point type, and self-destruction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public interface IModel
    {
        Vector3 ParentPosition { get; }
        Vector3 ParentEulerAngles { get; }
        Transform Transform { get; }

        IIKElement[] IKElements { get; }
        RuntimeAnimatorController Controller { get; }

        List<IIKElement> GetIKByType(IKType type);

        void SetParent(Transform parent, ModelPointType type);
        void DestroySelf();        
    }
}
