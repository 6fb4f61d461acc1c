/*
 * Component that only holds data for a structured hierarchy: an id modifier, a reduced flag,
 * parent objects, child object sequences and a checking table; it has no methods.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A hierarchy split into passes by ExtensionMethods.ConverToStructure.
    /// </summary>
    public class GameObjectsStructure : MonoBehaviour
    {
        public int idModifier;
        public bool isReduced;
        public List<GameObject> parentGO = new List<GameObject>();
        public List<IEnumerable<GameObject>> childrenObjects = new List<IEnumerable<GameObject>>();
        public CheckingTable checkingTable = new CheckingTable();
    }
}
