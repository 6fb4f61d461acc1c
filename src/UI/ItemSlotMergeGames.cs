/*
 * Draws one board slot and takes units dropped onto it. Initialize sizes the cell from two int
 * parameters and binds it to a DataSlot; a null DataSlot makes it an add-slot cell whose click
 * requests the VIP page. On each item change, OnChangeItem creates, replaces or refreshes the unit
 * view and dims the cell while its unit is busy. OnDropObject moves a dragged unit here only if
 * the slot exists, is empty and the tutorial is completed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    public class ItemSlotMergeGames : UIBase, IUIItem, IDroppableObject
    {
        [SerializeField]
        private LayoutElement layoutElement;
        [SerializeField]
        private Image normalSlot;
        [SerializeField]
        private Image addSlot;
        [SerializeField]
        private RectTransform unitRoot;
        [SerializeField]
        private CanvasGroup canvasGroup;
        [SerializeField]
        private Button button;
        [SerializeField,SoundMixerSelector(SoundMixer.UI)]
        private int soundPutUnitToSlot = 13;

        public DataSlot DataSlot { get; private set; }

        private ItemUnitMergeGames unit;

        public int ID { get; set; }
        public UIItemType ItemType => UIItemType.ItemSlot;

        public void DestroySelf() => Destroy(gameObject);

        public void Initialize(object[] parameters)
        {
            // The int parameters have their own index order: the first is width, the second
            // height.
            layoutElement.preferredWidth = parameters.Get<int>(0);
            layoutElement.preferredHeight = parameters.Get<int>(1);
            DataSlot = parameters.Get<DataSlot>(0);
            if (DataSlot != null)
            {
                DataSlot.OnChangedItem += OnChangeItem;
            }
            normalSlot.gameObject.SetActive(DataSlot != null);
            addSlot.gameObject.SetActive(DataSlot == null);
            // Runs once now so the first unit view and the alpha match the slot.
            OnChangeItem();

            if (DataSlot != null)
            {
                name = $"Slot[{ DataSlot.Id }]";
            }
            else
            {
                name = $"Slot[+]";
            }

            // Only the add-slot cell listens for clicks.
            if (button != null && this.DataSlot == null)
            {
                button.onClick.AddListener(OnClick);
            }
        }

        private void OnDestroy()
        {
            if (DataSlot != null)
            {
                DataSlot.OnChangedItem -= OnChangeItem;
            }
        }

        private void OnClick()
        {
            if (this.DataSlot == null)
            {
                StaticType.UI.Reaction(Message.RequestPage, Page.VIP);
            }
        }

        private void OnChangeItem()
        {
            // With no view yet the test short-circuits, so the add-slot cell never reads its null
            // DataSlot. Example: the slot held unit A and now holds B, so A's view is destroyed
            // and B's is created; the same id only refreshes the info.
            if ((unit == null) || (unit.UnitId != DataSlot.UnitId)) // Create or recreate
            {
                if (unit != null)
                {
                    unit.DestroySelf();
                    unit = null;
                }
                if (DataSlot != null && DataSlot.UnitId != null)
                {
                    unit = UIItemType.ItemUnit.Create<ItemUnitMergeGames>(unitRoot, DataSlot);
                }
            }
            else
            {
                if (unit != null)
                {
                    unit.UpdateInfo();
                }
            }
            if (canvasGroup != null)
            {
                // A unit set Busy, as ItemSpawnMergeGames does on drop, dims its slot to 0.3
                // alpha.
                canvasGroup.alpha = ((DataSlot != null) && (!DataSlot.UnitId.IsNullOrEmpty()) && (DataSlot.State == UnitState.Busy)) ? 0.3f : 1f;
            }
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
            if (DataSlot == null)
            {
                return;
            }

            if (DataSlot.UnitId != null)
            {
                return;
            }

            if (!DataTutorial.IsCompleted)
            {
                return;
            }

            if (draggableObject.Type == DraggableObjectType.Unit)
            {
                ItemUnitMergeGames itemUnit = (ItemUnitMergeGames)draggableObject;
                // The id is written here before the source slot is cleared; in the other order the
                // id read from the source would already be null.
                DataSlot.SetUnit(itemUnit.DataSlot.UnitId, UnitAction.Moved);
                itemUnit.DataSlot.SetUnit(null, UnitAction.Removed);
                StaticType.Sounds.Instance<ISounds>().Play(soundPutUnitToSlot);
            }
        }
    }
}
