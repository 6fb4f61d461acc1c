/*
 * Fills in the end-of-level screen and decides whether leaving it triggers an ad. AfterShow writes
 * the level title, the session's move count and a level duration, and loads the three counters
 * that the ad logic reads, so those fields stay null until the first showing. Next always returns
 * to the base page. Past level 5, and without the remove-ads purchase, it also counts the close
 * and asks for the ad price to be paid on every Nth close. After that payment the no-ads offer can
 * open at most once per day.
 */
using System;
using CyroNor.Snippets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI.SPLAT
{
    public class WindowResultSplat : Window
    {
        [SerializeField] private TextMeshProUGUI title1;
        [SerializeField] private TextMeshProUGUI textTop;
        [SerializeField] private TextMeshProUGUI valueTime;
        [SerializeField] private TextMeshProUGUI valueMoves;
        [SerializeField] private Button buttonNext;
        [SerializeField] private Button buttonDouble;
        [SerializeField] private ReferencePriceAds priceNext;
        [SerializeField] private string dataPurchaseRemoveAdsId = "cyronor.rollandsplat.removeads";
        [SerializeField] private string dataLastADSShowDataId = "longs.time.lastAdsShowData";
        [SerializeField] private string dataResourceResultCloseCountId = "resources.resultCloseCount";
        [SerializeField] private string dataLongAdsOnEndBattleId = "longs.counter.adsOnEndSession";




        private DataResource dataResourceResultCloseCount;
        private DataLong dataLongAdsOnEndBattle;
        private DataLong dataLastADSShowDate;

        protected override void Awake()
        {
            base.Awake();
            buttonNext.onClick.AddListener(OnNextClick);
            buttonDouble.onClick.AddListener(OnDoubleClick);
        }
        private void OnNextClick()
        {
            // A Current value of 5 or less skips the ad logic entirely.
            if (ReferenceType.Scenes.GetDatas<DataLevelsSplat>().Current > 5)
            {
                ShowADS();
            }
            UI.Reaction(Message.RequestPage, Page.Base);
        }
        private void OnDoubleClick()
        {

        }
        #region Optimize

        private bool ShowADS()
        {
            // When the remove-ads purchase has been made, the close counter is not advanced at
            // all.
            if (dataPurchaseRemoveAdsId.GetData<DataPurchase>(ReferenceType.Purchases).Count > 0)
                return false;
            dataResourceResultCloseCount.Increment(1);
            // N comes from dataLongAdsOnEndBattle. With a value of 3, closes 3, 6, 9 and so on
            // request an ad, and the other closes only count.
            if (dataResourceResultCloseCount.Value % dataLongAdsOnEndBattle.Value == 0)
            {
                priceNext.Pay(Payer, OnPayAds, 1);
            }
            return true;
        }
        private void OnPayAds(bool result)
        {
            // The payment result is not checked here. The stored day-of-year limits the no-ads
            // page to one opening per day, so a second call on day 120 returns at this point.
            if (DateTime.Now.DayOfYear == dataLastADSShowDate.Value)
                return;
            dataLastADSShowDate.Set(DateTime.Now.DayOfYear);
            StaticType.UI.Reaction(Message.RequestPage, Page.NoAds);
        }
        #endregion
        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow(parameters);
            title1.SetText($"{"main_level".Translate()} {ReferenceType.Scenes.GetDatas<DataLevelsSplat>().Current}");

            // These lookups must run before Next is pressed, because ShowADS and OnPayAds read the
            // fields directly.
            dataLastADSShowDate = dataLastADSShowDataId.GetData<DataLong>(ReferenceType.Longs);
            dataResourceResultCloseCount = dataResourceResultCloseCountId.GetData<DataResource>(ReferenceType.Resources);
            dataLongAdsOnEndBattle = dataLongAdsOnEndBattleId.GetData<DataLong>(ReferenceType.Longs);
            #region Set stats info

            valueMoves.SetText("longs.moves.session".GetData<DataLong>(ReferenceType.Longs).Value.ToString());
            // The duration is read from the level whose Order is one below the current level's, so
            // an Order of 4 looks up levels.3.
            valueTime.SetText($"levels.{ReferenceType.Scenes.GetDatas<DataLevelsSplat>().CurrentLevel.Reference.Order - 1}".GetData<DataLevelSplat>(ReferenceType.Scenes).Duration.ToTime());

            #endregion
        }
    }
}
