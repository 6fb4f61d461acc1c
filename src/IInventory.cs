/*
 * Inventory contract: initialise, place items with an optional force flag, and draw consumables by
 * id and needed amount.
 */
namespace CyreLor
{
    public interface IInventory : ISubscriber
    {
        void Init();
        bool TrySetItem(IInventoryItem item, bool force);
        int GetConsumable(int id, int need);
    }
}
