/*
 * Messaging weapon handler that remembers the last weapon and returns adapters by id.
 */
namespace CyreLor
{
    public interface IWeaponHandler : ISender, ISubscriber
    {
        int LastWeapon { get; set; }

        IWeaponAdapter GetWeaponAdapterById(int id);
    }
}
