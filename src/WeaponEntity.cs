/*
 * Serializable description of a weapon: its id, class, slot, subfolder and two prefab names. The
 * fields are private and serialized so Unity can fill them, and the properties expose them
 * read-only. The constructor sets all six at once, and the string fields default to empty rather
 * than null.
 */
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A weapon (or wearable item) of the entities container, with its prefabs under
    /// Models/Weapons/&lt;Subfolder&gt; and Models/Items/&lt;Slot&gt;.
    /// </summary>
    [System.Serializable]
    public class WeaponEntity : IWeaponEntity
    {
        [SerializeField] private string id = "";
        [SerializeField] private WeaponClass weaponClass;
        [SerializeField] private WeaponSlot slot;
        [SerializeField] private string subfolder = "";
        [SerializeField] private string prefabBase = "";
        [SerializeField] private string prefabBattle = "";

        public WeaponEntity(string id, WeaponClass weaponClass, WeaponSlot slot, string subfolder, string prefabBase, string prefabBattle)
        {
            this.id = id; this.weaponClass = weaponClass; this.slot = slot; this.subfolder = subfolder; this.prefabBase = prefabBase; this.prefabBattle = prefabBattle;
        }

        public string Id => id;
        public WeaponClass WeaponClass => weaponClass;
        public WeaponSlot Slot => slot;
        public string Subfolder => subfolder;
        public string PrefabBase => prefabBase;
        public string PrefabBattle => prefabBattle;
    }
}
