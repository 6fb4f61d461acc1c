/*
 * Holds inspector references to a room's states, doors, full and partial walls and work spaces.
 * Its only behaviour is to log a warning when the room is clicked.
 */
using UnityEngine;

namespace CyreLor
{
    public class RoomView : MonoBehaviour
    {
        [SerializeField] private GameObject[] states;
        [SerializeField] private GameObject[] doors;
        [SerializeField] private GameObject[] wallsFull;
        [SerializeField] private GameObject[] wallsPart;
        [SerializeField] private GameObject[] workSpaces;

        private void OnMouseDown()
        {
            Debug.LogWarningFormat("Down on: {0}", name);
        }
    }
}
