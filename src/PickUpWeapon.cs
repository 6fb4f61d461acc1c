/*
 * Weapon pickup that succeeds only when the touching collider's object has a weapon switcher that
 * accepts this pickup's GameObject. Trigger contacts pass force as false, and unit-driven pickups
 * pass it as true.
 */
using CyreLor;
using UnityEngine;

namespace CyreLor
{
    public class PickUpWeapon : PickUpBase
    {
        protected override bool Interact(Collider collider, bool force)
        {
            var weaponSwitcher = collider.gameObject.GetComponent<IWeaponSwitcher>();
            if (weaponSwitcher != null)
            {
                Debug.LogFormat(this, "[{0}] Interact: [{1}], Force: [{2}]", name.FormatString("color:green"), collider.name.FormatString("color:cyan"), force.ToString().FormatString("color:white"));

                if (weaponSwitcher.GetWeapon(gameObject, force))
                {
                    // Runs the base check after the switcher has taken the weapon.
                    base.Interact(collider);
                    return true;
                }
            }

            return false;
        }

        protected override bool Interact(Collider collider)
        {
            return Interact(collider, false);
        }
    }
}
