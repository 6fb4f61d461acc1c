using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A spawn point of a team; it registers with the respawn controller while it exists.
    /// </summary>
    public class Spawn : MonoBehaviour
    {
        [SerializeField] private int team;

        public int Team => team;

        void Start()
        {
            ExtensionsBase.Instance<IRespawnController>(StaticType.RespawnController).Register(this);
        }

        void OnDestroy()
        {
            ExtensionsBase.Instance<IRespawnController>(StaticType.RespawnController)?.UnRegister(this);
        }
    }
}
