using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// A unit's network controller; IsMine marks the unit this client controls.
    /// </summary>
    public class PController : MonoBehaviour
    {
        public bool IsMine { get; set; }
    }
}
