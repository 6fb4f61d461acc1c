/*
 * Shows the unit held in a board slot. When a drag begins on it, it registers itself with the
 * drag-and-drop controller, which later hands it to whatever target it is dropped on.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CyreLor.UI
{
    /// <summary>
    /// Unit view in a board slot; dragging it hands it to the drag-and-drop controller.
    /// </summary>
    public class ItemUnitMergeGames : UIBase, IUIItem, IDraggableObject, IBeginDragHandler
    {
        [SerializeField]
        private Image icon;
        [SerializeField]
        private TextMeshProUGUI levelText;

        public DataSlot DataSlot { get; private set; }
        public string UnitId { get; private set; }
        public DraggableObjectType Type => DraggableObjectType.Unit;
        public UIItemType ItemType => UIItemType.ItemUnit;

        public void DestroySelf() => Destroy(gameObject);

        public void Initialize(params object[] parameters)
        {
            DataSlot = parameters.Get<DataSlot>(0);
            // UnitId is copied once here, while UpdateInfo reads the slot's current unit, so the
            // two can differ after the slot changes.
            UnitId = DataSlot.UnitId;
            name = $"Unit[{UnitId}]";
            UpdateInfo();
        }

        public void UpdateInfo()
        {
            DataUnit unit = DataSlot.DataUnit;
            // Falls back to the sprite already set when the icon path loads nothing.
            icon.sprite = ResourcesLoader.Load<Sprite>(unit.Reference.GetIcon("slot", "")) ?? icon.sprite;
            levelText.text = unit.Reference.Level.ToString();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Only the start of a drag is handled here; the controller clears Dragged on drop.
            StaticType.DragAndDropController.Instance<IDragAndDropController>().DragObject(this);
        }
    }
}
