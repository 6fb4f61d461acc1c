using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// The merge shop: a card per unit; buys the unit a card asks for into a free slot.
    /// </summary>
    public class WindowShopMergeGame : Window
    {
        public delegate void ShowNoSlotCaptionDelegate();
        public delegate void OpenGemShopWindow();

        [SerializeField] private RectTransform content;
        [SerializeField] private GameObject noSlotCaption;
        [SerializeField] private float captionTime = 2;
        [SerializeField] private ReferencePriceAds priceAds;

        protected override void Init()
        {
            base.Init();
            noSlotCaption.SetActive(false);
            foreach (DataUnit unit in GetDatas<DataUnits>(ReferenceType.Units).Items)
            {
                IUIItem card = UIItemType.ItemShopUnit.Create(content, unit, (ShowNoSlotCaptionDelegate)ShowNoSlotCaption, (OpenGemShopWindow)OpenGemShop);
                ((Component)card).name = $"{card.ItemType}[{unit.Id}]";
            }
        }

        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);
            if (message == Message.ItemShopBuy && parameters.Get<ReferenceType>(0) == ReferenceType.Units)
            {
                Buy(parameters.Get<string>(0).GetData<DataUnit>(ReferenceType.Units));
            }
        }

        /// <summary>
        /// Pays the unit's price (a price in ads by watching an ad of priceAds), then puts a new
        /// unit of it in the first free slot.
        /// </summary>
        private void Buy(DataUnit unit)
        {
            DataSlot slot = GetDatas<DataSlots>(ReferenceType.Slots).GetFree();
            if (slot == null)
            {
                return;
            }
            IPrice price = unit.Reference.GetPrice(Payer);
            System.Action<bool> onPaid = paid =>
            {
                if (!paid)
                {
                    return;
                }
                unit.Buy();
                slot.SetUnit(unit.Id, UnitAction.Bought);
            };
            if (price.ResourceId == "resources.ads")
            {
                priceAds.Pay(Payer, onPaid);
            }
            else
            {
                price.Pay(Payer, onPaid);
            }
        }

        private void ShowNoSlotCaption()
        {
            noSlotCaption.SetActive(true);
            DelayedAction(captionTime, () => noSlotCaption.SetActive(false));
        }

        private void OpenGemShop()
        {
            UI.Reaction(Message.RequestPage, Page.GemShop);
        }
    }
}
