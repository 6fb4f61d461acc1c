/*
 * Battle entity with a settable primary weapon entity.
 */
namespace CyreLor
{
    public interface IUnitEntity : IBattleEntity
    {
        IWeaponEntity PrimaryWeapon { get; set; }
    }
}
