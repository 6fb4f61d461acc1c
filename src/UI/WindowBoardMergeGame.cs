/*
 * Builds the merge board once, in Init, from the Slots data. Slots are laid out in rows of a set
 * number of columns, with one extra empty slot after the data slots. One spawn item is created for
 * each of the data's spawns.
 */
using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// The merge board: the slots in rows (the "+" slot last) and the spawn points.
    /// </summary>
    public class WindowBoardMergeGame : Window
    {
        [SerializeField] private RectTransform rowsParent;
        [SerializeField] private RectTransform spawnsParent;
        [SerializeField] private int columns = 3;
        [SerializeField] private int slotSize = 200;

        protected override void Init()
        {
            base.Init();
            DataSlots slots = GetDatas<DataSlots>(ReferenceType.Slots);
            Transform row = null;
            // The loop runs to Count inclusive to make the extra slot. For example, with 5 slots
            // and 3 columns, i runs from 0 to 5, rows 0 and 1 are made at i 0 and 3, and i 5 gets
            // null data.
            for (int i = 0; i <= slots.Items.Count; i++)
            {
                // The modulo divides by columns, so columns must be above zero or this throws
                // DivideByZeroException.
                if (i % columns == 0)
                {
                    row = ((Component)UIItemType.ItemSlotsRow.Create(rowsParent, i / columns)).transform;
                }
                UIItemType.ItemSlot.Create(row, slotSize, slotSize, i < slots.Items.Count ? slots.Items[i] : null);
            }
            for (int i = 0; i < slots.Spawns; i++)
            {
                ((Component)UIItemType.ItemSpawn.Create(spawnsParent, false)).name = $"Spawn[{i}]";
            }
        }
    }
}
