/*
 * Runs the farm market window in one of two modes chosen by the serialized nextSeason flag. In the
 * normal mode, AfterShow counts the filled farm slots and compares the count with
 * Farm.MarketOpensAt to pick a locked or an unlocked layout. Update then refreshes the button
 * label and countdown every frame from MarketOpens.Left. A click either goes straight to harvest
 * once that timer has run out, or pays MarketPrice first and goes to harvest when the payment
 * completes. In nextSeason mode only the bonus is shown, and the button advances the farm to the
 * next season.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI.FARM
{
    public class WindowMarket : Window
    {
        [SerializeField] private Button btnClose;
        [SerializeField] private Button btnMarket;
        [SerializeField] private TextMeshProUGUI text1;
        [SerializeField] private TextMeshProUGUI text2;
        [SerializeField] private TextMeshProUGUI text3;
        [SerializeField] private TextMeshProUGUI value1;
        [SerializeField] private TextMeshProUGUI value2;
        [SerializeField] private TextMeshProUGUI value3;
        [SerializeField] private TextMeshProUGUI value4;
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private TextMeshProUGUI buttonText;
        [SerializeField] private RectTransform imagesRectLocked;
        [SerializeField] private RectTransform imagesRectUnlocked;
        /// <summary>
        /// Selects the mode: when true, Init wires no close button and Update does nothing.
        /// </summary>
        [SerializeField] private bool nextSeason;
        /// <summary>
        /// Number of filled slots, recounted by each AfterShow and read by Update and
        /// CheckToMarket. Until the first show it is 0, so the market counts as locked unless
        /// MarketOpensAt is 0 or less.
        /// </summary>
        private int opened;
        private ReferenceFarm farm;
        private RequirementTimeResource marketOpens;
        private ReferencePriceAds marketPrice;
        /// <summary>
        /// Fetched on first access and cached; MarketOpens and MarketPrice below are read from this
        /// cached farm in the same lazy way.
        /// </summary>
        private ReferenceFarm Farm { get { if (farm == null) farm = ExtensionsBase.GetRefs<ReferenceFarm>(ReferenceType.Farm); return farm; } }
        private RequirementTimeResource MarketOpens { get { if (marketOpens == null) marketOpens = Farm.TimeMarketOpens; return marketOpens; } }
        private ReferencePriceAds MarketPrice { get { if (marketPrice == null) marketPrice = Farm.MarketPrice; return marketPrice; } }

        protected override void Init()
        {if (!Application.isPlaying) return;
            base.Init();
            if (!nextSeason)
            {
                btnClose.onClick.AddListener(() => ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.Base));
            }
            btnMarket.onClick.AddListener(CheckToMarket);
        }

        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow(parameters);

            // Floors season gold times SeedsIncomeCoefficient, for example 1234 × 0.5 = 617.0 →
            // 617.
            double bonus = System.Math.Floor(ExtensionsBase.GetData<DataResource>(ReferenceType.Resources, "resources.gold.season").Value
                * ExtensionsBase.GetDatas<CyreLor.FARM.DataBonusesFarm>(ReferenceType.PermatentBonuses).Reference.SeedsIncomeCoefficient);
            if (nextSeason)
            {
                value4.SetText("+" + bonus.ToFormatNumberFarm());
                return;
            }
            imagesRectLocked.localScale = new Vector3(1, 1, 1);
            title.SetText("market_title".Translate());

            // Blanks value4, which only nextSeason mode fills.
            value4.SetText("");

            // Reset before recounting so repeated shows do not add to the previous count.
            opened = 0;
            var slots = ExtensionsBase.GetDatas<CyreLor.FARM.DataSlotsFarm>(ReferenceType.Slots);
            for (int i = 0; i < slots.Items.Count; i++)
                if (slots.Items[i].IsFilled)
                    opened++;
            // For example, with MarketOpensAt = 3 and three filled slots the unlocked layout is
            // shown.
            if (opened >= Farm.MarketOpensAt)
            {
                imagesRectLocked.gameObject.SetActive(false);
                imagesRectUnlocked.gameObject.SetActive(true);

                text1.SetText("market_about".Translate());
                value1.SetText("+" + bonus.ToFormatNumberFarm());
                // Shows twice the bonus as a percentage, so a bonus of 617 gives +1234 before
                // ToFormatNumberFarm formatting.
                value2.SetText("+" + (2 * bonus).ToFormatNumberFarm() + "%");
                text2.gameObject.SetActive(false);
                text3.gameObject.SetActive(true);
                value3.gameObject.SetActive(true);
            }
            else
            {
                imagesRectLocked.gameObject.SetActive(true);
                imagesRectUnlocked.gameObject.SetActive(false);
                // The locked branch sets the button label once here, while Update leaves it alone
                // because the count check fails.
                text1.SetText("market_requirement".Translate());
                text2.gameObject.SetActive(true);
                buttonText.SetText("market_understood".Translate());
            }
        }

        private void Update()
        {if (!Application.isPlaying) return;
            if (nextSeason) return;
            if (opened >= Farm.MarketOpensAt)
            {
                // At exactly 0 seconds left the label already reads as going to market, but the
                // countdown stays visible showing 0, because it is hidden only once Left drops
                // below zero.
                buttonText.SetText(MarketOpens.Left <= 0 ? "market_toMarket".Translate() : "market_ad".Translate());
                if (MarketOpens.Left < 0)
                {
                    text3.gameObject.SetActive(false);
                    value3.gameObject.SetActive(false);
                }
                else
                {
                    // The cast to int drops the fractional seconds before formatting.
                    value3.SetText(((int)MarketOpens.Left).GetTimeString(3, true));
                }
            }
        }

        private void CheckToMarket()
        {
            if (nextSeason)
            {
                NextSeason();
                return;
            }
            // While the market is locked this method does nothing.
            if (opened >= Farm.MarketOpensAt)
            {
                if (MarketOpens.Left <= 0)
                    ToHarvest();
                else if (MarketPrice.Check(Payer, 1))
                    MarketPrice.Pay(Payer, OnAdsComplete);
            }
        }

        private void OnAdsComplete(bool complete)
        {
            if (complete) ToHarvest();
        }

        private void ToHarvest()
        {
            // Requests the harvest page first, then sends ToHarvest.
            ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.Harvest);
            ExtensionsBase.Reaction(StaticType.UI, Message.ToHarvest);
        }

        private void NextSeason()
        {
            // Advances the farm data before the messages go out, so NextSeason handlers and the
            // bonus page run after the season has changed.
            ExtensionsBase.GetDatas<CyreLor.FARM.DataFarm>(ReferenceType.Farm).NextSeason();

            ExtensionsBase.Reaction(StaticType.UI, Message.NextSeason);
            ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.NextSeasonBonus);
        }
    }
}
