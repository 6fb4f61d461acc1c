/*
 * Pickup-capable item with id, shop category and weight; its Drop is declared with new, hiding an
 * inherited Drop.
 */
using UnityEngine;
namespace CyreLor
{
    public interface IInventoryItem : IPickUpSender
    {
        int Id { get; }
        ItemShopType ItemType { get; }
        int Weight { get; }

        new void Drop();
    }
}
