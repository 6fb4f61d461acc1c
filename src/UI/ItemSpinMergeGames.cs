/*
 * Shows a spin price. Initialize takes an IPrice, names the object from ItemType and the price Id,
 * stores the common profile as payer, and fills in the translated amount text and the currency
 * icon. SetValue lets a caller overwrite the text afterwards.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    public class ItemSpinMergeGames : UIBase, IUIItem 
    {
        [SerializeField]
        private TextMeshProUGUI priceText;
        [SerializeField]
        private Image valutaIcon;
        private IPrice price;
        private IPayer payer;
        private string iconPath = "";
        public int ID { get; set; }

        public UIItemType ItemType => UIItemType.ItemSpin;

        public void DestroySelf()
        {
            if (gameObject != null)
            {
                Destroy(gameObject);
            }
        }

        public void Initialize(object[] parameters)
        {
            price = parameters.Get<IPrice>(0);
            // For a price whose Id is 3, the object is named ItemSpin[3].
            name = $"{ItemType}[{price.Id}]";
            payer = StaticType.ProfileCommon.Instance<IProfileCommon>();

            iconPath = price.Icon;
            if (priceText != null)
            {
                priceText.text = price.GetAmountString(Payer).Translate();
            }

            if (valutaIcon != null)
            {
                Sprite spr = ResourcesLoader.Load<Sprite>(iconPath);
                if (spr != null)
                {
                    valutaIcon.sprite = spr;
                }
            }
        }

        public void SetValue(string value)
        {
            priceText.text = value;
        }

        public void Move(int index)
        {
        }
    }
}
