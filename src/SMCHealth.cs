using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Marks an object that has health; ExtensionMethods.Is finds it.
    /// </summary>
    public class SMCHealth : MonoBehaviour
    {
    }
}
