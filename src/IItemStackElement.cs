/*
 * UI stack element that can be switched on or off by a flag.
 */
namespace CyreLor
{
    public interface IItemStackElement : IUIItem
    {
        void On(bool value);
    }
}
