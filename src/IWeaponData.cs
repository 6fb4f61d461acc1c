/*
 * Weapon data: int id, name, animator controller, Settings and icon sprite.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IWeaponData
    {
        int Id { get; }
        string Name { get; }
        RuntimeAnimatorController AnimatorController { get; }
        Settings Settings { get; }
        Sprite IconSprite { get; }
    }
}
