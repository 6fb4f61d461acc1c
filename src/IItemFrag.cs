/*
 * UI item that can be switched on or off with a flag.
 */
namespace CyreLor
{
    public interface IItemFrag : IUIItem
    {
        void On(bool value);
    }
}
