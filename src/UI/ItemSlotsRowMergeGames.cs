/*
 * Names its GameObject Row[n] from the first int parameter; its other IUIItem members do nothing
 * beyond destroying itself.
 */
using UnityEngine;

namespace CyreLor.UI
{
    public class ItemSlotsRowMergeGames : UIBase, IUIItem
    {
        public int ID { get; set; }

        public UIItemType ItemType => UIItemType.ItemSlotsRow;

        public void AddSlot()
        {
        }

        public void DestroySelf()
        {
            Destroy(gameObject);
        }

        public void Initialize(object[] parameters)
        {
            name = $"Row[{ parameters.Get<int>(0) }]";
        }

        public void Move(int index)
        {
        }
    }
}
