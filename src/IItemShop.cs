/*
 * Shop UI tile for one item category: it resets its state icons or sets them from a shop entity,
 * toggles its border and activity, clears its new mark, and exposes IsScroolItem and ToFirst for
 * scrolling items.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IItemShop: IUIItem,ISender
    {
        void ResetIcons();
        void SetShopItemStateIcon(IShopEntity item);
        void SetCurrentBorder(bool bordered);
        void Active(bool enable);
        void ResetNewStatus();

        ItemShopType ItemShopType { get; }
        string Name { get; set; }

        bool IsScroolItem { get; set; }
        void ToFirst();
    }
}
