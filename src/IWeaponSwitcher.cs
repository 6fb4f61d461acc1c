/*
 * Subscriber holding the current weapon; GetWeapon takes a weapon object, optionally forced,
 * returning a bool.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IWeaponSwitcher : ISubscriber
    {
        bool IsMine { get; }
        IWeaponBehaviour CurrentWeapon { get; }
        bool GetWeapon(GameObject weapon, bool force);
    }
}
