/*
 * Serializable pairing of a weapon class with the animator controller used for it; name is
 * serialized but has no accessor.
 */
using CyreLor;
using UnityEngine;


namespace CyreLor
{
    [System.Serializable]
    public class WeaponAnimatorController
    {
        [SerializeField] private string name = "";
        [SerializeField] private WeaponClass weaponClass = WeaponClass.AssaultRifle;
        [SerializeField] private RuntimeAnimatorController animatorController;


        public WeaponClass WeaponClass { get => weaponClass; }
        public RuntimeAnimatorController AnimatorController { get => animatorController; }
    }
}
