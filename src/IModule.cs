/*
 * Contract for an attachable part with a current transform, a hand-point pattern, a flag for
 * moving to its point, and PutIntoPoint; IModulesController looks parts up by slot.
 */
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Interface to module
    /// </summary>
    public interface IModule
    {
        bool MovePointToModule { get; }
        Transform CurrentTransform { get; }
        Transform HandPointPattern { get; }

        void PutIntoPoint(Transform point);
    }    
}
