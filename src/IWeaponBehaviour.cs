using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Weapon model's interface
    /// </summary>
    public interface IWeaponBehaviour : ISender, ISubscriber, ITeam
    {
        /// <summary>
        /// Data describing this weapon.
        /// </summary>
        IWeaponData WeaponData { get; set; }

        /// <summary>
        /// Weapon customization parameters
        /// </summary>
        ISettingsContainer SettingsContainer { get; }

        /// <summary>
        /// Id of the player using the weapon.
        /// </summary>
        int PerformerId { get; set; }

        /// <summary>
        /// Attach to parent transform
        /// </summary>
        void SetParent(Transform parent, bool worldPositionStays);

        /// <summary>
        /// Adds a subscriber to this weapon.
        /// </summary>
        void AddSubscriberToWeapon(ISubscriber subscriber);

        /// <summary>
        /// Reapplies current data.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Shows or hides the weapon.
        /// </summary>
        void SetActive(bool value);
    }
}
