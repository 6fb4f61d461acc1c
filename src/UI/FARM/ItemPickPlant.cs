/*
 * A cell of a pick-plant list. Initialize reads the plant, slot and cell size from its parameters
 * and fills the title, icon and button from the plant; a missing plant gives an empty, disabled
 * cell. Clicking the button calls Pick, which sows the held plant into the held slot and then asks
 * the UI to return to the base page.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI.FARM
{
    /// <summary>
    /// A cell of the pick-plant window: picking its plant plants it in the slot.
    /// </summary>
    public class ItemPickPlant : UIBase, IUIItemRect
    {
        [SerializeField]
        private Button button = null;
        [SerializeField]
        private Image icon = null;
        [SerializeField]
        private TextMeshProUGUI title = null;

        private DataPlant plant;
        private CyreLor.FARM.DataSlotFarm slot;

        public UIItemType ItemType => UIItemType.ItemPickPlant;
        public RectTransform Rect => rectTransform;

        /// <summary>
        /// Parameters: the plant (null: an empty cell), the slot, the page, the cell size.
        /// </summary>
        public void Initialize(params object[] parameters)
        {
            plant = parameters.Get<DataPlant>(0);
            slot = parameters.Get<CyreLor.FARM.DataSlotFarm>(0);
            Rect.sizeDelta = parameters.Get<Vector2>(0);
            name = plant == null ? "ItemPickPlant" : "ItemPickPlant[" + plant.Id + "]";
            // An empty cell's button stays disabled, so Pick is never reached with a null plant.
            button.interactable = plant != null;
            title.SetText(plant == null ? "" : plant.Reference.Name.Translate());
            icon.gameObject.SetActive(plant != null);
            if (plant != null)
            {
                icon.sprite = ResourcesLoader.Load<Sprite>(plant.Reference.Icon);
            }
            // Clearing the listeners first matters when a cell is initialized again: otherwise
            // each Initialize would add another Pick, and one click would sow several times.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(Pick);
        }

        public void DestroySelf()
        {
            Destroy(gameObject);
        }

        private void Pick()
        {
            slot.Sow(plant);
            ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.Base);
        }
    }
}
