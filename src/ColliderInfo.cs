using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// What a collider stands for; the collider info container maps colliders to it.
    /// </summary>
    public class ColliderInfo : MonoBehaviour
    {
        [SerializeField] private Collider collider;

        public Collider Collider => collider;
    }
}
