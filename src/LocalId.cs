using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// An object's id inside its structure: a given id, or a fresh one offset by the modifier.
    /// </summary>
    public class LocalId : MonoBehaviour
    {
        private static int lastId;
        public int id;

        public void ChangeId(int? newId, uint idModifier = 0)
        {
            id = newId ?? (int)idModifier + ++lastId;
        }
    }
}
