/*
 * Drop target with a toggle: dropping a unit marks that unit's slot Busy, but only while fewer
 * slots are busy than dataSlots.Spawns allows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    public class ItemSpawnMergeGames : UIBase, IUIItem, IDroppableObject
    {
        public int ID { get; set; }

        [SerializeField]
        private Toggle toggle;

        private DataSlots dataSlots;
        
        private void Start()
        {
            dataSlots = GetDatas<DataSlots>(ReferenceType.Slots);
        }

        public UIItemType ItemType => UIItemType.ItemSpawn;

        public void DestroySelf()
        {
            Destroy(gameObject);
        }

        public void Initialize(params object[] parameters)
        {
            // The toggle shows the bool passed in; SetActive changes it later.
            toggle.isOn = parameters.Get<bool>(0);
        }
        public void SetActive(bool value)
        {
            toggle.isOn = value;
        }

        public void Move(int index)
        {
        }

        public void OnDrop()
        {
            StaticType.DragAndDropController.Instance<IDragAndDropController>().DropObject(this);
        }

        public void OnDropObject(IDraggableObject draggableObject)
        {
            if (draggableObject.Type == DraggableObjectType.Unit)
            {
                if (!CheckAvailable())
                {
                    return;
                }
                ItemUnitMergeGames itemUnit = (ItemUnitMergeGames)draggableObject;
                itemUnit.DataSlot.SetState(UnitState.Busy);
            }
        }
        
        /// <summary>
        /// Counts slots that hold a unit and are Busy; slots without a unit are skipped even if
        /// Busy. Example: Spawns is 2 and one unit is busy, so 2 &gt; 1 allows the drop; with two
        /// busy the drop is refused.
        /// </summary>
        bool CheckAvailable()//сколько сейчас спавнятся юниты?
        {
            int count = 0;
            foreach (var item in dataSlots.Items)
            {
                if (item.DataUnit == null)
                {
                    continue;
                }
                if (item.State == UnitState.Busy)
                {
                    count++;
                }
            }
            return (dataSlots.Spawns > count);
        }
    }
}
