/*
 * Contract for one inventory slot tied to a single shop category, holding a list of items up to a
 * maximum size, with a current and an alternative item; AddItem and DropItem change its contents.
 */
using System.Collections.Generic;
namespace CyreLor
{
    public interface IInventorySlot
    {
        ItemShopType ItemType { get; }
        List<IInventoryItem> Items { get; }
        int MaxSize { get; }
        int CurrentSize { get; }
        IInventoryItem Current { get; }
        IInventoryItem Alternative { get; }

        void AddItem(IInventoryItem item);
        void DropItem(IInventoryItem item);
    }
}
