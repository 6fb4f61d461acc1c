using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// Objects of a unit that only the client controlling it uses (camera, input, listener):
    /// they are off on every copy until Init is called on the local player's unit.
    /// </summary>
    public class NetObjectsDisabler : MonoBehaviour
    {
        [SerializeField] private GameObject[] localObjects;

        void Awake()
        {
            SetLocal(false);
        }

        public void Init()
        {
            SetLocal(true);
            Debug.LogFormat("{0}: local objects on", name);
        }

        void SetLocal(bool active)
        {
            if (localObjects != null)
                foreach (var obj in localObjects)
                    obj.SetActive(active);
        }
    }
}
