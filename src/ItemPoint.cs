/*
 * Swaps the mesh on a skinned renderer for an item looked up by ID. The item prefab is loaded from
 * Resources and spawned briefly to read its mesh and bone names. Its bones are then rebound to
 * same-named transforms under this hierarchy's "Root", so the new mesh deforms with the existing
 * skeleton.
 */
using CyreLor;
using UnityEngine;

namespace CyreLor
{
    public class ItemPoint : ModelPoint
    {
        [SerializeField] private CustomizeType type;
        [SerializeField] private Transform     rootBone;
        [SerializeField] private SkinnedMeshRenderer skin;

        public Transform RootBone { get => rootBone; set => rootBone = value; }
        public SkinnedMeshRenderer Skin { get => skin; set => skin = value; }
        public CustomizeType Type { get => type; set => type = value; }

        public void InstantiateModel(int itemID)
        {
            // An ID of -1 means no item, so the renderer's current mesh is cleared.
            if(itemID == -1)
            {
                Skin.sharedMesh = null;
            }

            var weapon = StaticType.Entities.Instance<IEntitiesContainer>().GetWeaponByID(itemID);
            if(weapon != null)
            {
                // For example, Slot "Back" and PrefabBattle "Bow" give "Models/Items/Back/Bow".
                string path = $"Models/Items/{weapon.Slot}/{weapon.PrefabBattle}";
                ModelItem model = Resources.Load<ModelItem>(path);
                if(model == null)
                {
                    Debug.LogError($"Item path '{path}' is not found!", this);
                    return;
                }
                var root = transform.root.FindRecursively("Root");

                var item = Instantiate(model, transform, false);
                Skin.sharedMesh = item.Skin.sharedMesh;

                // Bones are matched by name, position for position, so the renderer's bone array
                // lines up with the mesh's bone weights.
                var bones = new Transform[item.Skin.bones.Length];
                for(int i = 0; i < item.Skin.bones.Length; i++)
                {
                    bones[i] = root.FindRecursively(item.Skin.bones[i] == null ? null : item.Skin.bones[i].name);
                }

                Skin.bones = bones;
                // The spawned copy only supplies mesh and bone names; it is hidden and destroyed.
                item.SetActive(false);
                Destroy(item.gameObject);
            }
        }
    }
}
