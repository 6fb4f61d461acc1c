/*
 * Model point that also carries a weapon class, set in the inspector or from code.
 */
using CyreLor;
using UnityEngine;

namespace CyreLor
{
    public class WeaponPoint : ModelPoint
    {
        [SerializeField] private WeaponClass weaponClass;

        public WeaponClass WeaponClass { get => weaponClass; set => weaponClass = value; }
    }
}
