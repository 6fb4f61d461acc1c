using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// The component a unit's PhotonView observes: the unit's state goes over the network
    /// through it.
    /// </summary>
    public class Sync : MonoBehaviour
    {
    }
}
