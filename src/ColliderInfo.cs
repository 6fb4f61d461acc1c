using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// What a collider stands for; registers itself in the collider info container (the
    /// CollidersContainer static) while it lives.
    /// </summary>
    public class ColliderInfo : MonoBehaviour
    {
        [SerializeField] private Collider collider;

        public Collider Collider => collider;

        private void Start()
        {
            StaticType.CollidersContainer.Instance<IColliderInfoContainer>()?.Register(this);
        }

        private void OnDestroy()
        {
            (StaticType.CollidersContainer.Instance() as IColliderInfoContainer)?.UnRegister(this);
        }
    }
}
