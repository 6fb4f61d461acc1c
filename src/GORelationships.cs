/*
 * Component that only stores an unsigned id modifier on its game object.
 */
using UnityEngine;

namespace CyreLor
{
    public class GORelationships : MonoBehaviour
    {
        public uint IdModifier { get; set; }
    }
}
