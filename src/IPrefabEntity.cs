/*
 * Entity naming its subfolder and separate base and battle prefabs.
 */
namespace CyreLor
{
    public interface IPrefabEntity : IEntity
    {
        string Subfolder { get; }
        string PrefabBase { get; }
        string PrefabBattle { get;}
    }
}
