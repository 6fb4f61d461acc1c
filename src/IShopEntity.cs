/*
 * Shop entry lifecycle: buy, sell, unlock, select and deselect, refresh its status, and check buy
 * availability; it holds a slot, cost, level, title, state, category and a new flag.
 */
namespace CyreLor
{
    public interface IShopEntity : IEntity
    {
        void Buy();
        void Sell();
        void Unlock();
        void SetEntityStatus();
        void Select();
        void Deselect();
        bool IsBuyAvailable();

        WeaponSlot Slot { get; set; }
        bool IsAvailable { get; }
        Cost Cost { get; set; }
        int Level { get; set; }
        string Title { get; }
        ItemShopState State { get; set; }
        ItemShopType ItemShopType { get; set; }
        bool IsNew { get; set; }
    }
}
