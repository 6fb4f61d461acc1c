/*
 * Shows one price for a payer. Initialize fixes the payer, and UpdateItem can be called again
 * later to redraw a new price for that same payer.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    /// <summary>
    /// A price's amount and currency icon (the ItemPriceViewUnit prefab of the shop cards).
    /// </summary>
    public class ItemPriceView : UIBase, IUIItem
    {
        [SerializeField]
        private TextMeshProUGUI priceText;
        [SerializeField]
        private Image icon;
        [SerializeField]
        private UIItemType itemType = UIItemType.ItemPriceView;

        private IPayer payer;

        public UIItemType ItemType => itemType;

        public void DestroySelf() => Destroy(gameObject);

        public void Initialize(params object[] parameters)
        {
            // With no IPayer among the parameters, the view falls back to the inherited Payer.
            payer = parameters.Get<IPayer>(0) ?? Payer;
            UpdateItem(parameters.Get<IPrice>(0));
        }

        public void UpdateItem(IPrice price)
        {
            priceText.text = price.GetAmountString(payer);
            // If the icon path loads nothing, the sprite already on the image stays.
            icon.sprite = ResourcesLoader.Load<Sprite>(price.Icon) ?? icon.sprite;
        }
    }
}
