namespace CyreLor
{
    /// <summary>
    /// Interface to reactive action of weapon
    /// </summary>
    public interface IWeaponAction
    {
        /// <summary>
        /// Runs the action.
        /// </summary>
        void Execute();
    }
}
