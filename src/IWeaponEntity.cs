/*
 * Battle entity for a weapon; its Id is a string, unlike IWeaponData's int Id.
 */
namespace CyreLor
{
    public interface IWeaponEntity : IBattleEntity
    {
        string Id { get; }
        WeaponClass WeaponClass { get; }
        WeaponSlot Slot { get; }
    }
}
