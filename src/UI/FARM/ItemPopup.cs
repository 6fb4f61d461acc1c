using TMPro;
using UnityEngine;

namespace CyreLor.UI.FARM
{
    /// <summary>
    /// A popup telling a slot's new profit or interval multiplier; it goes after lifetime seconds.
    /// </summary>
    public class ItemPopup : UIBase, IUIItemRect
    {
        [SerializeField]
        private TextMeshProUGUI text = null;
        [SerializeField]
        private float lifetime = 3;

        public UIItemType ItemType => UIItemType.ItemPopup;
        public RectTransform Rect => rectTransform;

        /// <summary>
        /// Parameters: the slot and the PopupType.
        /// </summary>
        public void Initialize(params object[] parameters)
        {
            CyreLor.FARM.DataSlotFarm slot = parameters.Get<CyreLor.FARM.DataSlotFarm>(0);
            PopupType type = parameters.Get<PopupType>(0);
            text.SetText(string.Format(("popup_" + type.ToString().ToLower()).Translate(), type == PopupType.Profit ? slot.ProfitMod : slot.IntervalMod));
            Destroy(gameObject, lifetime);
        }

        public void DestroySelf()
        {
            Destroy(gameObject);
        }
    }
}
