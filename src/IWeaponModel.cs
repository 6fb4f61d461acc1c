/*
 * Model that also exposes its Animator and modules controller.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IWeaponModel : IModel
    {
        Animator Animator { get; }
        IModulesController ModulesController { get; }
    }
}
