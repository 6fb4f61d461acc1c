/*
 * Base UI item: initialised with free arguments, destroys itself, reports its type.
 */
namespace CyreLor
{
    public interface IUIItem
    {
        void Initialize(params object[] parameters);
        void DestroySelf();
        UIItemType ItemType { get; }
    }
}
