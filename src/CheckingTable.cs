/*
 * A set of transforms already visited: CheckTransform tells whether one was added before, and
 * AddChecked records it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// The transforms a structure pass has already visited.
    /// </summary>
    public class CheckingTable
    {
        private readonly HashSet<Transform> checkedTransforms = new HashSet<Transform>();

        public bool CheckTransform(Transform transform)
        {
            return checkedTransforms.Contains(transform);
        }

        public void AddChecked(Transform transform)
        {
            // Adding the same transform twice keeps a single entry.
            checkedTransforms.Add(transform);
        }
    }
}
