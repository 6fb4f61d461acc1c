/*
 * Prefab-backed entity that also reports the customize type it belongs to.
 */
namespace CyreLor
{
    public interface IItemEntity : IPrefabEntity , IEntity
    {
        CustomizeType CustomizeType { get; }
    }
}
