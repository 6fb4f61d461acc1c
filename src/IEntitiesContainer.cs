namespace CyreLor
{
    /// <summary>
    /// The game's entities by id.
    /// </summary>
    public interface IEntitiesContainer : IStatic
    {
        IWeaponEntity GetWeaponByID(int id);
    }
}
