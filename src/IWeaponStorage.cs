/*
 * Static store returning weapon data by name.
 */
namespace CyreLor
{
    public interface IWeaponStorage : IStatic
    {
        IWeaponData GetSettings(string name);
    }
}
