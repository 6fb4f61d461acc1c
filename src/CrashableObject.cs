using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A scene object the network can destroy: registers itself in the crashable container, and
    /// its colliders in the colliders container; Death hides it, Restore shows it again.
    /// </summary>
    public class CrashableObject : MonoBehaviour, ICrashable, ICollider
    {
        [SerializeField] private int id = -1;

        public int Id => id;
        public string Name => name;

        private void Start()
        {
            StaticType.CrashableContainer.Instance<ICrashableContainer>()?.AddCrashableObject(this);
            StaticType.CollidersContainer.Instance<ICollidersContainer>()?.AddCollidable(GetComponentsInChildren<Collider>(true), this);
        }

        public void Death()
        {
            Debug.LogFormat("Crashable '{0}' destroyed", name);
            gameObject.SetActive(false);
        }

        public void Restore()
        {
            gameObject.SetActive(true);
        }
    }
}
