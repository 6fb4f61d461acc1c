/*
 * Static local player data: id, settable weapon, damage handler, and suicide.
 */
namespace CyreLor
{
    public interface IPlayerData : IStatic
    {
        int ID { get; }
        int Weapon { get; set; }
        IDamageHandler DamageHandler { get; }
        void Suicide();
    }
}
