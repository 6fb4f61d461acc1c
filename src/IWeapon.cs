/*
 * Weapon contract with a Use action and an UpdateTimer step.
 */
namespace CyreLor
{
    public interface IWeapon
    {
        void Use();
        void UpdateTimer();
    }
}
