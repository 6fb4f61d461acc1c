/*
 * Shows one buyable unit as a shop card and runs its buy flow. Initialize reads the unit data and
 * two window callbacks from the parameter array, fetches the slot list, and hooks UpdateItem to
 * changes in the unit collection and in resources, so the card redraws when either changes.
 * UpdateItem refreshes the name, icons, level, sale badge and stat rows, then calls UpdateButton.
 * UpdateButton keeps one child view under buyButtonPlacer: a price view while the unit's
 * requirement is met, or a requirement view otherwise. A click plays a scale tween, and OnBuyClick
 * checks the price and a free slot before sending the buy reaction.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    public class ItemShopUnitMergeGames : UIBase, IUIItem
    {
        [SerializeField]
        private TextMeshProUGUI unitName;
        [SerializeField]
        private Image unitIcon;
        [SerializeField]
        private TextMeshProUGUI saleText;
        [SerializeField]
        private RectTransform saleIcon;
        [SerializeField]
        private RectTransform charactersPlacer;
        [Space]
        [SerializeField]
        private Button buttonBuy;
        [SerializeField]
        private Image btnBackImage;
        [SerializeField]
        private Sprite imgGoldPriceButton;
        [SerializeField]
        private Sprite imgGemPriceButton;
        [SerializeField]
        private Sprite imgADSPriceButton;
        [SerializeField]
        private Sprite imgUnavailableButton;
        [SerializeField]
        private RectTransform buyButtonPlacer;
        [SerializeField]
        private Image imageRequirement;
        [SerializeField]
        private Image backImage;
        [SerializeField]
        private RectTransform levelcontainer;
        [SerializeField]
        private TextMeshProUGUI levelText;

        private string saleIconPath = "";
        private string unitIconPath = "";
        private DataUnit unitData;
        private DataSlots dataSlots;
        private RequirementUnitLevel requirement;
        private DataResources dataResources;
        /// <summary>
        /// Recomputed on every UpdateItem from the unit's reference and Payer; OnBuyClick acts on
        /// the last value computed.
        /// </summary>
        private IPrice priceInfo;
        /// <summary>
        /// Holds the speed and earning stat rows; it stays null until the first UpdateCharacters
        /// call builds the placeholders.
        /// </summary>
        private List<IUIItem> charDescriptors = null;
        /// <summary>
        /// The single view under buyButtonPlacer, either a price view or a requirement view;
        /// isPriceButton records which kind it is.
        /// </summary>
        private IUIItem buttonBuyItem = null;
        /// <summary>
        /// Taken from unitData.BuyNumber; ID reads it back narrowed to int.
        /// </summary>
        private long id = -1;
        /// <summary>
        /// Set once the real stat values replace the placeholders, so that swap happens at most
        /// once per card.
        /// </summary>
        private bool charsIsRedrawn = false;
        private WindowShopMergeGame.ShowNoSlotCaptionDelegate showNoSlotCaption;
        private WindowShopMergeGame.OpenGemShopWindow OpenGemShopWindow;

        /// <summary>
        /// Outlines the card's world rectangle in the editor with four green lines, joining each
        /// corner to the next.
        /// </summary>
        void OnDrawGizmos()
        {
            Vector3[] v = new Vector3[4];
            rectTransform.GetWorldCorners(v);
            Debug.DrawLine(v[0], v[1], Color.green);
            Debug.DrawLine(v[1], v[2], Color.green);
            Debug.DrawLine(v[2], v[3], Color.green);
            Debug.DrawLine(v[3], v[0], Color.green);
        }

        /// <summary>
        /// Corners 0 and 2 are bottom-left and top-right, so the card stays active while its
        /// vertical span overlaps the parent's. Example: the parent runs from y 0 to 500 and the
        /// card from 480 to 600; 0 &lt;= 600 and 500 &gt;= 480, so the card stays active. A card
        /// from 520 to 640 fails 500 &gt;= 520 and is deactivated, which also drops its resource
        /// handler in OnDisable. Horizontal overlap is not checked.
        /// </summary>
        public void SetVisibleInRect(RectTransform parentRect)
        {
            Vector3[] wcorners = new Vector3[4];
            rectTransform.GetWorldCorners(wcorners);
            Vector3[] parentwcorner = new Vector3[4];
            parentRect.GetWorldCorners(parentwcorner);
           gameObject.SetActive(parentwcorner[0].y <= wcorners[2].y && parentwcorner[2].y >= wcorners[0].y);
        }

        public int ID { 
            get => (int)id; 
            set => id = value; 
        }

        public UIItemType ItemType => UIItemType.ItemShopUnit;

        public void DestroySelf()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Each Get uses index 0 within its own type, so the DataUnit and the two delegates can
        /// share one array. unitData must be set before UpdateItem runs, because UpdateItem reads
        /// it.
        /// </summary>
        public void Initialize(object[] parameters)
        {
            unitData = parameters.Get<DataUnit>(0);
            // Hears every unit: a purchase of another one can meet this card's requirement.
            unitData.Collection.OnChangedCollection += UpdateItem;
            // The slot list is only used to find a free slot when buying.
            dataSlots = GetDatas<DataSlots>(ReferenceType.Slots);
            showNoSlotCaption = parameters.Get<WindowShopMergeGame.ShowNoSlotCaptionDelegate>(0);
            OpenGemShopWindow = parameters.Get<WindowShopMergeGame.OpenGemShopWindow>(0);
            id = unitData.BuyNumber;
            UpdateItem();

            // A click only starts the tween; the purchase runs from OnBuyClick.
            buttonBuy.onClick.AddListener(TweenBuyButton);
            UpdateCharacters();

            if (dataResources == null)
            {
                dataResources = ExtensionsBase.GetDatas<DataResources>(ReferenceType.Resources);
            }
            // A change in resources changes whether the price can be paid, so the button and its
            // sprite must redraw.
            dataResources.OnChangedCollection += UpdateItem;

        }
        /// <summary>
        /// Resubscribes after a disable and refreshes, because resource changes made while inactive
        /// were not heard. If this runs before Initialize, both fields are null and nothing
        /// happens.
        /// </summary>
        private void OnEnable()
        {
            if (dataResources != null)
            {
                dataResources.OnChangedCollection += UpdateItem;
            }
            if (unitData != null)
            {
                UpdateItem();
            }
        }

        /// <summary>
        /// Only the resource handler is removed here; the unit collection handler stays attached
        /// until OnDestroy, so other purchases still refresh a hidden card.
        /// </summary>
        private void OnDisable()
        {
            if (dataResources != null)
            {
                dataResources.OnChangedCollection -= UpdateItem;
            }
        }

        /// <summary>
        /// The first call builds two inactive rows with value 0. Once the unit is owned (OwnNumber
        /// not 0), the placeholders are destroyed and rebuilt, active, with the reference's Speed
        /// and Earning percents. charsIsRedrawn stops later updates from repeating this, so the
        /// values stay as they were read at that moment.
        /// </summary>
        void UpdateCharacters()
        {
            if (charDescriptors == null)
            {
                charDescriptors = new List<IUIItem>();
                charDescriptors.Add(CreateCharacterView("character_speed".Translate(), 0f, true));
                charDescriptors.Add(CreateCharacterView("character_earning".Translate(), 0f, true));
                charsIsRedrawn = false;
            }

            if(unitData.OwnNumber != 0 && !charsIsRedrawn)
            {
                if (charDescriptors != null)
                {
                    foreach (var character in charDescriptors)
                    {
                        character.DestroySelf();
                    }
                    charDescriptors.Clear();
                }
                charDescriptors.Add(CreateCharacterView("character_speed".Translate(), unitData.Reference.Settings[SettingName.Speed].Percent, false));
                charDescriptors.Add(CreateCharacterView("character_earning".Translate(), unitData.Reference.Settings[SettingName.Earning].Percent, false));
                charsIsRedrawn = true;
            }
        }

        IUIItem CreateCharacterView(string charLabel, float charValue, bool isUnactive = false)
        {
            return UIItemType.ItemCharacterView.Create(charactersPlacer, charLabel, charValue, isUnactive);
        }

        /// <summary>
        /// Gems always get the gem sprite, affordable or not. Gold gets the gold sprite only when
        /// Payer passes Check with a count of 1, and the unavailable sprite otherwise. Any other
        /// resource id gets the ads sprite.
        /// </summary>
        void UpdateButtonIcon(IPrice _price)
        {
            if (_price.ResourceId == "resources.gems")
            {
                btnBackImage.sprite = imgGemPriceButton;
            }
            else if (_price.ResourceId == "resources.gold")
            {
                if (_price.Check(Payer,1))
                {
                    btnBackImage.sprite = imgGoldPriceButton;
                }
                else
                {
                    btnBackImage.sprite = imgUnavailableButton;
                }    
            }
            else
            {
                btnBackImage.sprite = imgADSPriceButton;
            }
        }


        /// <summary>
        /// Builds the price view, then matches the button background to its currency.
        /// </summary>
        IUIItem CreateButtonBuy(IPrice _price, IPayer payer, RectTransform parent)
        {
            IUIItem itemPrice = UIItemType.ItemPriceViewUnit.Create(parent, _price,payer);
            UpdateButtonIcon(_price);
            return itemPrice;
        }

        IUIItem CreateButtonRequirement(RequirementUnitLevel _requirement,IPayer _payer, RectTransform _buyButtonPlacer)
        {
            return UIItemType.ItemRequirement.Create(_buyButtonPlacer, _requirement, _payer);
        }

        /// <summary>
        /// Removes both handlers so the unit collection and the resources stop calling UpdateItem
        /// on a destroyed card.
        /// </summary>
        private void OnDestroy()
        {
            if (unitData != null)
            {
                unitData.Collection.OnChangedCollection -= UpdateItem;
            }

            if (dataResources != null)
            {
                dataResources.OnChangedCollection -= UpdateItem;
            }
        }

        public void UpdateItem()
        {
            priceInfo = unitData.Reference.GetPrice(Payer);
            requirement = unitData.Reference.Requrement;

            if (levelText != null)
            {
                levelText.text = unitData.Reference.Level.ToString();
            }

            if (unitName != null) //UPDATE of NAME
            {
                // An unowned unit gets a placeholder name; the translated name appears once it is
                // owned.
                if (unitData.OwnNumber == 0)
                {
                    unitName.text = "??????";
                }
                else
                {
                    unitName.text = unitData.Reference.Name.Translate();
                }
            }

            Sprite spr;
            // The real slot icon shows once the unit is owned or its requirement is met, otherwise
            // the hidden icon. If the sprite fails to load, the previous one stays.
            if (requirement.Check(Payer) || unitData.OwnNumber > 0)
            {
                spr = ResourcesLoader.Load<Sprite>(unitData.Reference.GetIcon("slot", ""));
            }
            else
            {
                spr = ResourcesLoader.Load<Sprite>(unitData.Reference.GetIcon("hidden", ""));
            }
            if (spr != null)
            {
                unitIcon.sprite = spr;
            }
            backImage.enabled = unitData.OwnNumber > 0;
            // Falls back to the current sprite when the back icon is not found.
            backImage.sprite = ResourcesLoader.Load<Sprite>(unitData.Reference.GetIcon("back", "")) ?? backImage.sprite;

            if (levelcontainer != null)
            {
                levelcontainer.gameObject.SetActive(unitData.OwnNumber > 0);
            }

            // Bonus doubles as the sale flag: the badge shows only when the text is not empty.
            saleIcon.gameObject.SetActive(!unitData.Bonus.IsNullOrEmpty());
            if (!unitData.Bonus.IsNullOrEmpty() && saleText != null)
            {
                saleText.text = unitData.Bonus;
            }

            // An ads price counts as payable whatever the balance; any other price must pass Check
            // with a count of 1.
            UpdateButton(priceInfo.ResourceId == "resources.ads" || priceInfo.Check(Payer, 1L));

            // The unit may have just become owned, which triggers the one-time swap of the stat
            // rows.
            UpdateCharacters();
        }

        /// <summary>
        /// Starts true so that, while buttonBuyItem is null, the first UpdateButton just creates
        /// whichever view is needed.
        /// </summary>
        private bool isPriceButton = true;
        /// <summary>
        /// When the requirement is met and the current view is a requirement view, that view is
        /// destroyed and a price view is built; an existing price view is updated in place. The
        /// else branch mirrors this. Example: a locked unit's requirement becomes met through
        /// another purchase, so a collection change calls UpdateItem and the requirement view here
        /// is swapped for a price view.
        /// </summary>
        private void UpdateButton(bool priceCheck)
        {
            if (requirement.Check(Payer))
            {
                if (buttonBuyItem == null || !isPriceButton)
                {
                    if (!isPriceButton && buttonBuyItem != null)
                    {
                        buttonBuyItem.DestroySelf();
                        buttonBuyItem = null;
                    }
                    buttonBuyItem = CreateButtonBuy(priceInfo, Payer, buyButtonPlacer);
                }
                else
                {
                    (buttonBuyItem as ItemPriceView).UpdateItem(priceInfo);
                    UpdateButtonIcon(priceInfo);
                }
                // A gem price keeps the button clickable even when unaffordable, so OnBuyClick can
                // open the gem shop; other prices need priceCheck.
                buttonBuy.interactable = (priceInfo != null && priceCheck) || priceInfo.ResourceId == "resources.gems";
                isPriceButton = true;
            }
            else
            {
                // A locked unit cannot be bought, whatever its price.
                buttonBuy.interactable = false;
                if (buttonBuyItem == null || isPriceButton)
                {
                    if (isPriceButton && buttonBuyItem != null)
                    {
                        buttonBuyItem.DestroySelf();
                        buttonBuyItem = null;
                    }
                    buttonBuyItem = CreateButtonRequirement(requirement, Payer, buyButtonPlacer);
                }
                else
                {
                    (buttonBuyItem as ItemRequirementViewMergeGames).UpdateItem(requirement);
                }
                // The requirement image is optional, and a failed sprite load keeps the previous
                // one.
                if (imageRequirement)
                {
                    Sprite spr = ResourcesLoader.Load<Sprite>(requirement.Icon);
                    if (spr != null)
                    {
                        imageRequirement.sprite = spr;
                    }
                }
                isPriceButton = false;
            }
        }
        private void TweenBuyButton()
        {
            // One ping-pong scale pass on the button, with OnBuyClick passed to the tween.
            buttonBuy.transform.TweenScale(OnBuyClick, TweenMode.PingPong, 1);
        }
        /// <summary>
        /// Buying needs both enough currency (an ads price counts as met, as in UpdateItem, and the
        /// shop has it paid by watching an ad) and a free slot; without a free slot the no-slot
        /// caption is shown instead.
        /// </summary>
        void OnBuyClick()
        {
            if (priceInfo.ResourceId == "resources.ads" || priceInfo.Check(Payer,1))
            {
                if(dataSlots.GetFree() != null)
                {
                    // The buy goes out as an ItemShopBuy reaction carrying the unit's reference
                    // id, and the card redraws right away with the new price and ownership.
                    StaticType.UI.Reaction(Message.ItemShopBuy, ReferenceType.Units, unitData.ReferenceId);

                    UpdateItem();
                }
                else
                {
                    showNoSlotCaption.Invoke();
                }
            }
            else
            {
                // An unaffordable gold price does nothing; only a gem price opens the gem shop.
                if (priceInfo.ResourceId == "resources.gems")
                {
                    OpenGemShopWindow.Invoke();
                }
            }
        }

        public void Move(int index)
        {
        }
        
    }
}
