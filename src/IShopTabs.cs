/*
 * Messaging set of shop tabs for one item type that can collapse, open, show and be enabled.
 */
namespace CyreLor
{
    public interface IShopTabs : ISender
    {
        void Collapse();
        void Open();
        void Show(bool showFlag);

        void SetEnabled(bool state);

        ItemShopType ItemType { get; }
    }
}
