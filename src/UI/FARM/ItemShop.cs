/*
 * Shows one shop item as a card and buys it on click. Initialize stores the Page and the
 * IShopItemData, and InitShopItem lays out the icon by page and price resource. It then fills the
 * texts by the kind of item (bonus, action, time warp or purchase) and colours the card by its
 * price resource. Except for purchases and the free loot box, the card subscribes UpdateButton to
 * the paying resource's OnChangedItem so the button follows affordability, and both
 * re-initialisation and OnDestroy remove that subscription. OnClick buys through data on the Shop
 * page, or runs a loot-box sequence chosen by action id on the Crops page.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI.FARM
{
    public class ItemShop : UIBase, IUIItemRect, IUIItem
    {
        /// <summary>
        /// OnClick passes this id to Sounds.Play after each click, whatever the page or action.
        /// </summary>
        [SerializeField, SoundMixerSelector(SoundMixer.UI, SoundMixer.Effect)]
        private int soundClick = -1;
        
        [SerializeField] private Button button;
        [SerializeField] private TextMeshProUGUI text;
        [SerializeField] private TextMeshProUGUI price;
        [SerializeField] private Image background;
        [SerializeField] private Image frame;
        [SerializeField] private Image header;
        [SerializeField] private Image icon;
        [SerializeField] private Image iconPrice;
        [SerializeField] private Image iconBoxesCount;
        [SerializeField] private Image automationIcon;
        [SerializeField] private Image shadowIcon;
        [SerializeField] private TextMeshProUGUI crown;
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private TextMeshProUGUI textBoxesCount;
        [SerializeField] private TextMeshProUGUI textBloxker;
        /// <summary>
        /// Starts as Shop until Initialize replaces it. It chooses both the icon layout in
        /// InitShopItem and the purchase path in OnClick.
        /// </summary>
        private Page page = Page.Shop;
        /// <summary>
        /// Stays null until Initialize runs. OnDestroy and Initialize check for null before
        /// unsubscribing, but InitShopItem, UpdateButton and OnClick all assume it is set.
        /// </summary>
        private CyreLor.FARM.IShopItemData data;
        public int ID { set; get; }
        private CyreLor.FARM.DataLootBoxesFarm lBoxes;
        /// <summary>
        /// Fetched on first use and then cached. Only the single and golden loot-box clicks in
        /// OnClick use it.
        /// </summary>
        private CyreLor.FARM.DataLootBoxesFarm LBoxes
        {
            get
            {
                if (lBoxes == null)
                {
                    lBoxes = ExtensionsBase.GetDatas<CyreLor.FARM.DataLootBoxesFarm>(ReferenceType.LootBox);
                }
                return lBoxes;
            }
        }
        private DataResource gold;
        private DataResource Gold
        {
            get
            {
                if (gold == null)
                {
                    gold = ExtensionsBase.GetData<DataResource>(ReferenceType.Resources, "resources.gold");
                }
                return gold;
            }
        }
        private DataResource seeds;
        private DataResource Seeds
        {
            get
            {
                if (seeds == null)
                {
                    seeds = ExtensionsBase.GetData<DataResource>(ReferenceType.Resources, "resources.seeds");
                }
                return seeds;
            }
        }
        private DataResource gems;
        private DataResource Gems
        {
            get
            {
                if (gems == null)
                {
                    gems = ExtensionsBase.GetData<DataResource>(ReferenceType.Resources, "resources.gems");
                }
                return gems;
            }
        }
        public UIItemType ItemType => UIItemType.ItemShop;

        private RectTransform rect;
        /// <summary>
        /// Looks up the RectTransform on first access and then reuses it.
        /// </summary>
        public RectTransform Rect
        {
            get
            {
                if (rect == null)
                {
                    rect = gameObject.GetComponent<RectTransform>();
                }
                return rect;
            }
        }

        /// <summary>
        /// Destroying the game object runs OnDestroy, which drops the resource subscription.
        /// </summary>
        public void DestroySelf()
        {
            Destroy(gameObject);
        }
        protected override void Awake()
        {
            base.Awake();
            // The click listener is added once here, so calling Initialize again never stacks
            // click handlers.
            button.onClick.AddListener(OnClick);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // A destroyed card no longer follows the paying resource.
            if (data != null && !data.IsPurchase)
            {
                data.Resource.OnChangedItem -= UpdateButton;
            }
        }

        public void Initialize(params object[] parameters)
        {
            // Each value is the first parameter of its type, so the Page and the IShopItemData
            // come from their own arguments.
            // A card given new data stops following the resource of its old data.
            if (data != null && !data.IsPurchase)
            {
                data.Resource.OnChangedItem -= UpdateButton;
            }
            page = parameters.Get<Page>(0);
            data = parameters.Get<CyreLor.FARM.IShopItemData>(0);
            InitShopItem();
        }

        private void InitShopItem()
        {
            // When loading fails, the icon keeps its previous sprite, so a reused card can still
            // show its old icon.
            Sprite newIcon = ResourcesLoader.Load<Sprite>(data.Icon);
            if (newIcon != null)
            {
                icon.sprite = newIcon;
            }

            // intButton means the button's interactable follows data.EnoughMoney and the resource
            // subscription is made. isPrices means the price text and icon come from data.Price.
            // The free loot box clears both flags, and a purchase clears isPrices and returns
            // before either is used.
            bool intButton = true;
            bool isPrices = true;
            // Crops cards and gem-priced cards get a square 280 icon and a visible header. This
            // branch does not set anchoredPosition, so the icon keeps whatever position it already
            // had.
            if (page == Page.Crops || data.Price.ResourceId == "resources.gems")
            {
                icon.rectTransform.sizeDelta = new Vector2(280, 280);
                shadowIcon.rectTransform.sizeDelta = new Vector2(280, 280);
                header.gameObject.SetActive(true);
            }
            else
            {
                icon.rectTransform.sizeDelta = new Vector2(320, 380);
                shadowIcon.rectTransform.sizeDelta = new Vector2(320, 380);
                header.gameObject.SetActive(false);
                // Automation bonuses get a 280 icon raised to y 70, and every other item gets a
                // 320 icon at y 55. Either way, the 320 by 380 size set just above is replaced.
                if (data.IsBonus && data.Bonus.ReferenceId.Contains("pBonus.automation."))
                {
                    icon.rectTransform.anchoredPosition = new Vector2(0, 70);
                    icon.rectTransform.sizeDelta = new Vector2(280, 280);
                    shadowIcon.rectTransform.anchoredPosition = new Vector2(0, 70);
                    shadowIcon.rectTransform.sizeDelta = new Vector2(280, 280);
                }
                else
                {
                    icon.rectTransform.anchoredPosition = new Vector2(0, 55);
                    icon.rectTransform.sizeDelta = new Vector2(320, 320);
                    shadowIcon.rectTransform.anchoredPosition = new Vector2(0, 55);
                    shadowIcon.rectTransform.sizeDelta = new Vector2(320, 320);
                }
            }
            // The title is the translation of a key derived from the name key, for example "x.name"
            // becomes "x.title"; every occurrence of "name" in the key is replaced.
            title.SetText(data.Name.Replace("name", "title").Translate());
            if (data.IsBonus)
            {
                // The automation icon is hidden first, so a reused card shows it only when the
                // current bonus is an automation one.
                automationIcon.gameObject.SetActive(false);
                // A bonus can be bought only at the next grade. For example, bonus grade 2 needs
                // data.Grade.Level 3. Otherwise the button is hidden and textBloxker is shown
                // instead.
                bool isActive = data.Grade.Level == (data.Bonus.Grade + 1);
                button.gameObject.SetActive(isActive);
                textBloxker.gameObject.SetActive(!isActive);
                
                if (data.Bonus.ReferenceId.Contains("pBonus.automation."))
                {
                    automationIcon.gameObject.SetActive(true);
                    // The shadow sprite path is the icon path with every "icon" replaced by
                    // "shadow".
                    shadowIcon.sprite = ResourcesLoader.Load<Sprite>(data.Icon.Replace("icon", "shadow"));
                    shadowIcon.gameObject.SetActive(true);
                }
                // For slot-attached bonuses, the translated name is a format string that takes the
                // plant's translated name. Ids containing "slot.profits." also get the Count
                // setting followed by "X", so a count of 2 shows "2X".
                if (data.Bonus.Reference.SlotAttachment)
                {
                    if (data.Bonus.ReferenceId.Contains("slot.profits."))
                    {
                        text.SetText(string.Format(data.Name.Translate(), data.Plant.Reference.Name.Translate(), data.Grade.Settings[SettingName.Count].current + "X"));
                    }
                    else
                    {
                        text.SetText(string.Format(data.Name.Translate(), data.Plant.Reference.Name.Translate()));
                    }
                }
                else
                {
                    // The crown appears only for the permanent profits bonus.
                    crown.gameObject.SetActive(data.Bonus.ReferenceId == "pBonus.profits.permanent");
                    switch (data.Bonus.ReferenceId)
                    {
                        case "pBonus.seeds.profits":
                            // Here the Count setting is cast to int before being formatted, which
                            // drops any fraction. The other cases format the raw value with
                            // ToString.
                            text.SetText(string.Format(data.Name.Translate(), ((int)data.Grade.Settings[SettingName.Count].current).GetLocatizedInclination("count", true)));
                            break;
                        case "pBonus.seeds":
                            text.SetText(string.Format(data.Name.Translate(), data.Grade.Settings[SettingName.Count].current.ToString()));
                            break;
                        case "pBonus.seeds.percent":
                            text.SetText(string.Format(data.Name.Translate(), data.Grade.Settings[SettingName.Count].current.ToString()));
                            break;
                        case "pBonus.profits.permanent":
                            // The permanent profits text takes two arguments: Count first, then
                            // Mass.
                            text.SetText(string.Format(data.Name.Translate(), data.Grade.Settings[SettingName.Count].current.ToString(), data.Grade.Settings[SettingName.Mass].current.ToString()));
                            break;
                        default:
                            text.SetText(data.Name.Translate());
                            break;
                    }
                }
            }
            else if (data.IsAction)
            {
                switch (data.Action.ReferenceId)
                {
                    case "actions.lootBox.common":
                        // The common loot-box card shows how many boxes its reward gives.
                        textBoxesCount.SetText(data.Action.Reference.Reward.Amount.ToString());
                        iconBoxesCount.gameObject.SetActive(true);
                        break;
                    case "actions.lootBox.free":
                        // The free loot box shows how many boxes are owned and is always
                        // clickable. Its price reads the translated "free", centred, with no price
                        // icon. Clearing both flags skips the price from data and the
                        // affordability subscription.
                        textBoxesCount.SetText(ExtensionsBase.GetDatas<CyreLor.FARM.DataLootBoxesFarm>(ReferenceType.LootBox).Owned.ToString());
                        iconBoxesCount.gameObject.SetActive(true);
                        button.interactable = true;
                        price.SetText("free".Translate());
                        price.rectTransform.anchoredPosition = Vector2.zero;
                        iconPrice.gameObject.SetActive(false);
                        intButton = false;
                        isPrices = false;
                        break;
                    default:
                        // Any other action hides the box count.
                        iconBoxesCount.gameObject.SetActive(false);
                        break;
                }
                text.SetText(data.Name.Translate());
            }
            else if (data.IsTimeWarp)
            {
                // The reward is cast to ReferenceRewardEarning, so a time warp with any other
                // reward type throws InvalidCastException. Its Seconds value is formatted as time
                // text into the name.
                text.SetText(string.Format(data.Name.Translate(), ((ReferenceRewardEarning)data.TimeWarp.Reference.Reward).Seconds.GetTimeString()));
            }
            else if (data.IsPurchase)
            {
                text.SetText(data.Name.Translate());
                price.SetText(data.Purchase.FullPrice);
                price.rectTransform.anchoredPosition = new Vector2(0, price.rectTransform.anchoredPosition.y);
                iconPrice.gameObject.SetActive(false);
                button.interactable = true;
                background.color = GetColor(data.Price.ResourceId);
                frame.color = GetColor(data.Price.ResourceId, true);
                header.color = GetColor(data.Price.ResourceId, false, true);
                isPrices = false;
                return;
            }

            if (isPrices)
            {
                // The amount depends on Payer through GetAmount and is formatted for the farm
                // display.
                price.SetText(data.Price.GetAmount(Payer).ToFormatNumberFarm());
                iconPrice.sprite = ResourcesLoader.Load<Sprite>(data.Price.Icon);
            }

            if (!data.IsPurchase)
            {
                if (intButton)
                {
                    button.interactable = data.EnoughMoney;
                }

                // Removing before adding keeps a single UpdateButton subscription on the resource.
                // A card that skips the affordability check (the free loot box) does not follow
                // the resource.
                data.Resource.OnChangedItem -= UpdateButton;
                if (intButton)
                {
                    data.Resource.OnChangedItem += UpdateButton;
                }
            }

            // The three colours come from the price resource id, so a card whose price resource is
            // not listed in GetColor stays white.
            background.color = GetColor(data.Price.ResourceId);
            frame.color = GetColor(data.Price.ResourceId, true);
            header.color = GetColor(data.Price.ResourceId, false, true);
        }

        /// <summary>
        /// Called through OnChangedItem whenever the paying resource changes, so the button turns
        /// on or off as the balance crosses the price.
        /// </summary>
        private void UpdateButton()
        {
            button.interactable = data.EnoughMoney;
        }
        /// <summary>
        /// frame wins over header, and neither flag gives the background shade. For example, gold
        /// with header true gives the middle shade, and an unknown id gives white in all three
        /// cases.
        /// </summary>
        private Color GetColor(string id, bool frame = false, bool header = false)
        {
            switch (id)
            {
                case "resources.gold":
                    return frame ? new Color(0.26666668f, 0.17254902f, 0.0f, 1) : (header ? new Color(0.7058824f, 0.49411765f, 0.11764706f, 1) : new Color(1, 0.69803923f, 0.16470589f, 1));
                case "resources.seeds":
                    return frame ? new Color(0.050980393f, 0.1764706f, 0.039215688f, 1) : (header ? new Color(0.13725491f, 0.4862745f, 0.25882354f, 1) : new Color(0.2f, 0.6901961f, 0.3647059f, 1));
                case "resources.gems":
                    return frame ? new Color(0, 0.14117648f, 0.23921569f, 1) : (header ? new Color(0, 0.30980393f, 0.5294118f, 1) : new Color(0, 0.4392157f, 0.7490196f, 1));
                case "resources.money":
                    return frame ? new Color(0, 0.16078432f, 0.20784314f, 1) : (header ? new Color(0, 0.4745098f, 0.627451f, 1) : new Color(0, 0.67058825f, 0.8901961f, 1));
                default: return Color.white;
            }
        }

        private void UpdateUI()
        {
            textBoxesCount.SetText(ExtensionsBase.GetDatas<CyreLor.FARM.DataLootBoxesFarm>(ReferenceType.LootBox).Owned.ToString());
            button.interactable = ExtensionsBase.GetDatas<CyreLor.FARM.DataLootBoxesFarm>(ReferenceType.LootBox).Owned > 0;
        }

        public void Move(int index)
        {
           
        }

        private void OnClick()
        {
            switch (page)
            {
                case Page.Shop:
                    // On the Shop page, any kind of item is bought through its own data.
                    data.Buy(Payer);
                    break;
                case Page.Crops:
                    // The Crops page assumes data.Action is set. Action ids not listed here buy
                    // nothing but still play the click sound.
                    switch (data.Action.ReferenceId)
                    {
                        case "actions.lootBox.free":
                            // The free box spends nothing through data. It buys the common loot
                            // box data directly.
                            ExtensionsBase.GetData<CyreLor.FARM.DataLootBoxFarm>(ReferenceType.LootBox, "lootBox.common").Buy(Payer);
                            break;
                        case "actions.lootBox.single":
                            // OneBought runs before the price is copied, and the copy comes before
                            // data.Buy. So the charge uses LBoxes.CurrentPrice as it stands after
                            // this purchase is counted, and then the common loot box is bought.
                            LBoxes.OneBought();
                            data.Action.Reference.Price.Amount = LBoxes.CurrentPrice;
                            data.Buy(Payer, true);
                            ExtensionsBase.GetData<CyreLor.FARM.DataLootBoxFarm>(ReferenceType.LootBox, "lootBox.common").Buy(Payer);
                            break;
                        case "actions.lootBox.common":
                            data.Buy(Payer, true);
                            break;
                        case "actions.lootBox.golden":
                            // Unlike the single box, the golden box is charged through data before
                            // OneBought(true) runs, and only then is the golden loot box bought.
                            data.Buy(Payer, true);
                            LBoxes.OneBought(true);
                            ExtensionsBase.GetData<CyreLor.FARM.DataLootBoxFarm>(ReferenceType.LootBox, "lootBox.golden").Buy(Payer);
                            break;
                    }
                    break;
            }
            Sounds.Play(soundClick);
        }
    }
}
