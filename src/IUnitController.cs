using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Interface to unit controller
    /// </summary>
    public interface IUnitController : ISender, ISubscriber
    {
        //!<summary>Speed recalculation</summary>
        float Speed { get; set; }

        //!<summary>A.I. controller</summary>
        IAI AI { get; set; }

        //!<summary>On/Off control</summary>
        bool Enabled { get; set; }

        //!<summary>Is controlled locally</summary>
        bool IsMine { get; }

        //!<summary>Returns the controller coordinates</summary>
        Transform Transform { get; }

        //!<summary>Controller name</summary>
        string Name { get; }

        //* !<summary>Weapon switcher</summary>
        IWeaponSwitcher WeaponSwitcher { get; }

        //* !<summary> Unit team</summary>
        int Team { get; }

        //* !<summary> Container settings</summary>
        ISettingsContainer SettingsContainer { get; }

        //!<summary>Assign a trajectory of movement for unit</summary>
        //* !<param name="x">Coordinate 1</param>
        //* !<param name="z">Coordinate 2</param>
        void SetAxis(float x, float z);

        //!<summary>Add a subscriber to the weapon and its modules</summary>
        //* !<param name="subscriber">Receiver object</param>
        void AddSubscriberToWeapons(ISubscriber subscriber);
    }
}
