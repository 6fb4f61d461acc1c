using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Item prefab under Models/Items: its skin supplies the mesh and bone names.
    /// </summary>
    public class ModelItem : MonoBehaviour
    {
        [SerializeField] private SkinnedMeshRenderer skin;

        public SkinnedMeshRenderer Skin => skin ?? (skin = GetComponentInChildren<SkinnedMeshRenderer>());

        public void SetActive(bool value)
        {
            gameObject.SetActive(value);
        }
    }
}
