namespace CyreLor
{
    /// <summary>
    /// Interface to sync of weapon
    /// </summary>
    public interface IWeaponSync : ISubscriber
    {
        /// <summary>
        /// Attack and weapon id sync for networked weapons.
        /// </summary>
        void Attack();
        void SetWeaponId(int id);
    }
}
