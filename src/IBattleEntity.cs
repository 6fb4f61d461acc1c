namespace CyreLor
{
    /// <summary>
    /// An entity of the battle, with base and battle prefabs.
    /// </summary>
    public interface IBattleEntity : IPrefabEntity
    {
    }
}
