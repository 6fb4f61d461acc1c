/*
 * Shows one farm shop page. Init wires the close and info buttons once, and every AfterShow
 * rebuilds the cards from the offers for the configured page.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI.FARM
{
    /// <summary>
    /// The farm's offers as ItemShop cards: every offer on Page.Shop, the loot-box actions on
    /// Page.Crops (the page this window is set for).
    /// </summary>
    public class WindowShopFarm : Window
    {
        [SerializeField]
        private Page page = Page.Shop;
        [SerializeField]
        private RectTransform itemsParent = null;
        [SerializeField]
        private Button btnClose = null, btnInfo = null;

        protected override void Init()
        {
            base.Init();
            btnClose.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Base); });
            // The info button shows only on the Crops page and opens the loot-box info page.
            btnInfo.gameObject.SetActive(page == Page.Crops);
            btnInfo.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.LootBoxesInfo); });
        }

        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow(parameters);
            // Old cards go first so repeated shows do not stack them. Destroy takes effect at
            // frame end, so old and new children coexist for that frame.
            foreach (Transform child in itemsParent)
            {
                Destroy(child.gameObject);
            }

            // Each card receives the page and the offer, and is named by offer ID so it can be
            // found in the hierarchy.
            foreach (CyreLor.FARM.IShopItemData offer in CyreLor.FARM.ShopItemData.GetOffers(page))
            {
                ((Component)UIItemType.ItemShop.Create(itemsParent, page, offer)).name = "ItemShop[" + offer.ID + "]";
            }
        }
    }
}
