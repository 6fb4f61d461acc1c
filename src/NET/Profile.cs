/*
 * Keeps the battle player's slots, experience, credits and weapon ids in serialized fields.
 * Customize items live in a lazily made in-memory map and are not serialized. Login reads and
 * writes a string record of the common profile that is looked up once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// The battle player's profile (StaticType.Profile). Login is the common profile's
    /// strings.login.
    /// </summary>
    public class Profile : StaticBehaviour, IProfile
    {
        [SerializeField] private int slots;
        [SerializeField] private int expa;
        [SerializeField] private int credits;
        /// <summary>
        /// Weapon ids by WeaponSlot.
        /// </summary>
        [SerializeField] private int[] weapons;

        Dictionary<CustomizeType, int> items;
        DataString login;

        /// <summary>
        /// Made on first access, so every item method works on an empty map instead of null.
        /// </summary>
        Dictionary<CustomizeType, int> Items => items ?? (items = new Dictionary<CustomizeType, int>());
        /// <summary>
        /// Looked up on first use and cached; a null lookup is retried on the next access, since ??
        /// only caches non-null.
        /// </summary>
        DataString DataLogin => login ?? (login = ExtensionsBase.GetData<DataString>(ReferenceType.Strings, "strings.login"));

        #region IProfile
        public int Slots => slots;
        public int Expa { get => expa; set => expa = value; }
        public int Credits { get => credits; set => credits = value; }
        public string Login { get => DataLogin.Value; set => DataLogin.Set(value); }

        public void AddExpa(int delta)
        {
            expa += delta;
        }

        /// <summary>
        /// -1 when the slot holds no weapon.
        /// </summary>
        public int GetWeaponIdInSlot(WeaponSlot slot)
        {
            // The enum value is the index, so with two weapon ids, slot value 2 or higher gives
            // -1, as does a null array.
            return weapons != null && (int)slot < weapons.Length ? weapons[(int)slot] : -1;
        }

        public bool ItemUsed(int itemID)
        {
            // Scans the values of every type, so an id set under any type counts as used.
            return Items.ContainsValue(itemID);
        }

        /// <summary>
        /// -1 when nothing is set for the type.
        /// </summary>
        public int GetItemIdInSlot(CustomizeType type)
        {
            int id;
            return Items.TryGetValue(type, out id) ? id : -1;
        }

        public void SetItemIdToSlot(CustomizeType type, int id)
        {
            // Replaces any earlier id for the type; nothing stops the same id from sitting under
            // several types.
            Items[type] = id;
        }
        #endregion

        public override StaticType StaticType => StaticType.Profile;
    }
}
