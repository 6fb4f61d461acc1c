/*
 * Static service contract that registers and unregisters ColliderInfo entries.
 */
namespace CyreLor
{
    public interface IColliderInfoContainer : IStatic
    {
        void Register(ColliderInfo info);
        void UnRegister(ColliderInfo info);
    }
}
