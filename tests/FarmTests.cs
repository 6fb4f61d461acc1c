using System.Linq;
using CyreLor;
using CyreLor.FARM;
using CyreLor.UI.FARM;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class FarmTests
    {
        private static string Run(Session s, params string[] commands) => string.Join("", commands.Select(s.Execute));
        private static DataResource Res(string id) => ReferenceType.Resources.GetData<DataResource>(id);
        private static string Shown(Session s) => s.Execute("screen");
        private const string Shop = "Canvas/WindowShopFarm/itemsParent/ItemShop[", Crops = "Canvas/WindowCrops/itemsParent/ItemShop[";

        [Fact]
        public void SettingsButtonsLeadWhereTheySay()
        {
            var s = new Session("farm");
            Assert.Contains("WindowStat/btnClose", Run(s, "click Canvas/WindowTopRight/btnSettings", "click Canvas/WindowSettingsFarm/btnStat"));
            Run(s, "click Canvas/WindowStat/btnClose", "click Canvas/WindowTopRight/btnSettings", "click Canvas/WindowSettingsFarm/btnPurchases");
            Assert.Contains("Purchases restored: 0", Session.Log);
            Assert.Contains("+ Canvas/WindowLanguage/btnClose", Run(s, "click Canvas/WindowSettingsFarm/btnLanguage"));
            Assert.Contains("+ Canvas/WindowSettingsFarm/btnClose", Run(s, "click Canvas/WindowLanguage/btnClose"));
            Assert.Contains("+ Canvas/WindowTopRight/btnShop", Run(s, "click Canvas/WindowSettingsFarm/btnClose"));
        }

        [Fact]
        public void LanguagePickSwitchesTextsAndReturns()
        {
            var s = new Session("farm");
            var shown = Run(s, "click Canvas/WindowTopRight/btnSettings", "click Canvas/WindowSettingsFarm/btnLanguage");
            Assert.Contains("WindowLanguage/buttonPrefab/text: \"English\"", shown);
            Assert.Contains("WindowLanguage/buttonPrefab(Clone)/text: \"Russian\"", shown);
            Assert.Contains("+ Canvas/WindowSettingsFarm/btnStat", Run(s, "click Canvas/WindowLanguage/buttonPrefab(Clone)"));
            Assert.Contains("label[0]: \"Уровень\"", Run(s, "click Canvas/WindowSettingsFarm/btnStat"));
        }

        [Fact]
        public void StatShowsTwelveRowsFromProfile()
        {
            var s = new Session("farm");
            Res("resources.experience").Increment(35);
            Res("resources.gold.total").Increment(1234);
            ReferenceType.Farm.GetDatas<DataFarm>().NextSeason();
            ReferenceType.Slots.GetData<DataSlotFarm>("slots.0").Sow(ReferenceType.Plants.GetData<DataPlant>("plants.corn"));
            var shown = Run(s, "send UI RequestPage Page.Stat");
            Assert.Equal(12, shown.Split('\n').Count(x => x.Contains("WindowStat/value[")));
            foreach (var row in new[] { "subtitle: \"Level 3\"", "value[0]: \"3\"", "value[1]: \"35\"", "value[2]: \"1\"", "value[3]: \"1.234K\"", "value[10]: \"1\"", "value[11]: \"0\"" })
                Assert.Contains(row, shown);
        }

        [Fact]
        public void SiloUpgradesThroughRankGateAndPriceToMax()
        {
            var s = new Session("farm");
            var shown = Run(s, "send UI RequestPage Page.Silo");
            foreach (var row in new[] { "btnUpgrade: button (not interactable)", "status: \"Needs level 2\"", "price: \"100\"", "delta: \"+30 minutes\"", "iconMain: image Icons/Silo/silo_1", "ItemSilo[2]/level: \"3\"" })
                Assert.Contains(row, shown);
            Res("resources.experience").Increment(100);
            Res("resources.gold").Increment(-450);
            Run(s, "send UI RequestPage Page.Silo");
            Assert.Contains("btnUpgrade: button (not interactable)", Shown(s));
            Res("resources.gold").Increment(1450);
            Assert.Contains("status: \"Ready to upgrade\"", Run(s, "send UI RequestPage Page.Silo") + Shown(s));
            Run(s, "click Canvas/WindowSilo/btnUpgrade", "click Canvas/WindowSilo/btnUpgrade", "click Canvas/WindowSilo/btnUpgrade");
            shown = Shown(s);
            Assert.Contains("status: \"Maxed\"", shown);
            Assert.DoesNotContain("btnUpgrade", shown);
            Assert.Equal(100, Res("resources.gold").Value);
        }

        [Fact]
        public void SunAndRainBonuses()
        {
            var s = new Session("farm");
            Assert.Contains("UI: page Base -> BonusSun", Run(s, "click Canvas/WindowSun/btnSun") + string.Join("\n", Session.Log));
            Assert.Contains("+ Canvas/WindowCrops/btnClose", Run(s, "send UI RequestPage Page.Base", "click Canvas/WindowTopRight/btnCrops"));
            Run(s, "send UI RequestPage Page.Base");
            ReferenceType.TimeBonuses.GetData<DataTimeBonus>("timeBonuses.rain").Activate();
            Run(s, "wait 1");
            var shown = Shown(s);
            Assert.Contains("cloudValue: \"2X\"", shown);
            Assert.Contains("cloudTimeIcon: image", shown);
            Assert.Matches("cloudTime: \"01:5\\d\"", shown);
            ReferenceType.Slots.GetData<DataSlotFarm>("slots.0").Sow(ReferenceType.Plants.GetData<DataPlant>("plants.wheat"));
            ReferenceType.TimeBonuses.GetData<DataTimeBonus>("timeBonuses.sun").Activate();
            Assert.Equal(3, DG.Tweening.DOTween.timeScale);
            Run(s, "send UI IncomeCollected Canvas/WindowSun/sunIcon");
            Assert.NotNull(s.Find("Canvas/WindowSun/btnSun/sunIcon(Clone)"));
            Assert.False(s.Find("Canvas/WindowSun/sunIcon").activeSelf);
            Run(s, "wait 31");
            Assert.Equal(1, DG.Tweening.DOTween.timeScale);
            Assert.Contains("UI: page Base -> SunResult", Session.Log);
            Assert.Equal(1, ReferenceType.Slots.GetDatas<DataSlotsFarm>().CurrentIncome);
        }

        [Fact]
        public void MarketOpensWithSlotsAndGoesToHarvest()
        {
            var s = new Session("farm");
            var shown = Run(s, "send UI RequestPage Page.Market");
            Assert.Contains("text1: \"Fill more slots\"", shown);
            Assert.Contains("buttonText: \"OK\"", shown);
            foreach (var slot in new[] { "slots.0", "slots.1" })
                ReferenceType.Slots.GetData<DataSlotFarm>(slot).Sow(ReferenceType.Plants.GetData<DataPlant>("plants.wheat"));
            Res("resources.gold.season").Increment(1234);
            shown = Run(s, "send UI RequestPage Page.Market", "wait 0.1");
            foreach (var row in new[] { "value1: \"+61\"", "value2: \"+122%\"", "buttonText: \"To market\"" })
                Assert.Contains(row, shown);
            Run(s, "click Canvas/WindowMarket/btnMarket");
            Assert.Contains("UI: page Market -> Harvest", Session.Log);
            ReferenceType.Longs.GetData<DataLong>("longs.seasonStart").Set((long)ExtensionsBase.CurrentTime());
            Assert.Contains("buttonText: \"Watch an ad\"", Run(s, "send UI RequestPage Page.Market", "wait 0.1"));
            Session.Log.Clear();
            Run(s, "click Canvas/WindowMarket/btnMarket", "wait 1");
            Assert.Contains("UI: page Market -> Harvest", Session.Log);
            Assert.Contains("+ Canvas/WindowNextSeason/value4: \"+61\"", Run(s, "send UI RequestPage Page.NextSeason"));
            Run(s, "click Canvas/WindowNextSeason/btnMarket");
            Assert.Contains("UI: page NextSeason -> NextSeasonBonus", Session.Log);
            Assert.Equal(61, Res("resources.seeds").Value);
            Assert.Equal(0, Res("resources.gold.season").Value);
        }

        [Fact]
        public void NewSeasonBonusCountsUpWithSound()
        {
            var s = new Session("farm");
            ReferenceType.PermatentBonuses.GetData<DataBonusFarm>("pBonus.seeds.profits").Grade = 1;
            Res("resources.seeds").Increment(40);
            Assert.Contains("val: \"0%\"", Run(s, "send UI RequestPage Page.NextSeasonBonus"));
            Assert.Contains("val: \"0%\"", Run(s, "wait 0.5") + Shown(s));
            Run(s, "wait 1.5");
            Assert.DoesNotContain("val: \"0%\"", Shown(s));
            Assert.Contains("val: \"200%\"", Run(s, "wait 1.5"));
            Assert.True(Session.Log.Count(x => x == "Audio: play Sounds/scoreUp") > 5);
        }

        [Fact]
        public void PickPlantShowsGroupAndPlants()
        {
            var s = new Session("farm");
            var shown = Run(s, "send UI RequestPage Page.PickPlant data:Slots:slots.0");
            Assert.Equal(6, s.Find("Canvas/WindowPickPlant/itemsParent").transform.childCount);
            foreach (var row in new[] { "ItemPickPlant[plants.wheat]/title: \"Wheat\"", "ItemPickPlant[plants.corn]/title: \"Corn\"", "ItemPickPlant/button: button (not interactable)", "title: \"Pick a grain\"" })
                Assert.Contains(row, shown);
            Assert.DoesNotContain("carrot", shown);
            Assert.Contains("+ Canvas/WindowTopRight/btnShop", Run(s, "click Canvas/WindowPickPlant/itemsParent/ItemPickPlant[plants.corn]/button"));
            Assert.Equal("plants.corn", ReferenceType.Slots.GetData<DataSlotFarm>("slots.0").PlantId);
        }

        [Fact]
        public void PopupsForSlotChangesAndRankUp()
        {
            var s = new Session("farm");
            var slot = ReferenceType.Slots.GetData<DataSlotFarm>("slots.0");
            slot.SetProfitMod(2);
            slot.SetIntervalMod(3);
            var shown = Run(s, "wait 0.1") + Shown(s);
            Assert.Contains("text: \"Profit x2\"", shown);
            Assert.Contains("text: \"Speed x3\"", shown);
            Res("resources.experience").Increment(12);
            shown = Shown(s);
            Assert.Contains("textLevelUp: \"Level 2\"", shown);
            Assert.Contains("valueLevelUp: \"+10\"", shown);
            Assert.Equal(60, Res("resources.gems").Value);
            Run(s, "wait 4");
            Assert.DoesNotContain("Profit x2", Shown(s));
        }

        [Fact]
        public void PurchaseConfirmReturnsOrBuys()
        {
            var s = new Session("farm");
            Run(s, "click Canvas/WindowTopRight/btnShop");
            Assert.Contains("+ Canvas/WindowPurchaseConfirm/btnAction", Run(s, "click " + Shop + "actions.seeds]/button"));
            Assert.Contains("+ Canvas/WindowShopFarm/btnClose", Run(s, "click Canvas/WindowPurchaseConfirm/btnClose"));
            Assert.Equal(50, Res("resources.gems").Value);
            Run(s, "click " + Shop + "actions.seeds]/button");
            Assert.Contains("+ Canvas/WindowShopFarm/btnClose", Run(s, "click Canvas/WindowPurchaseConfirm/btnAction"));
            Assert.Equal(40, Res("resources.gems").Value);
            Assert.Equal(25, Res("resources.seeds").Value);
            // A confirmed buy the price no longer allows changes nothing.
            Run(s, "click " + Shop + "actions.seeds]/button");
            Res("resources.gems").Increment(-35);
            Run(s, "click Canvas/WindowPurchaseConfirm/btnAction");
            Assert.Equal(5, Res("resources.gems").Value);
            Assert.Equal(25, Res("resources.seeds").Value);
        }

        [Fact]
        public void LootBoxesInfoShowsRaritiesAndWeights()
        {
            var s = new Session("farm");
            var shown = Run(s, "click Canvas/WindowTopRight/btnCrops", "click Canvas/WindowCrops/btnInfo");
            var rows = new[] { "commonTexts[0]: \"Common\"", "goldenTexts[3]: \"Legendary\"", "commonValues[0]: \"60%\"", "commonValues[3]: \"5%\"", "goldenValues[1]: \"40%\"", "goldenValues[2]: \"30%\"" };
            foreach (var row in rows)
                Assert.Contains(row, shown);
            Assert.Contains("+ Canvas/WindowCrops/btnInfo", Run(s, "click Canvas/WindowLootBoxesInfo/btnClose"));
        }

        [Fact]
        public void ShopCardsFollowPriceCurrencyAndAffordability()
        {
            var s = new Session("farm");
            ReferenceType.Slots.GetData<DataSlotFarm>("slots.0").Sow(ReferenceType.Plants.GetData<DataPlant>("plants.corn"));
            var shown = Run(s, "click Canvas/WindowTopRight/btnShop");
            foreach (var row in new[] { "grades.seeds.profits.1]/button: button (not interactable)", "grades.seeds.profits.1]/price: \"10\"", "grades.seeds.profits.2]/textBloxker", "grades.slot.profits.0.1]/button: button", "timeWarps.hour]/iconPrice: image Icons/gems", "grades.profits.permanent.1]/crown" })
                Assert.Contains(row, shown);
            Assert.Equal(new Color(1, 0.69803923f, 0.16470589f, 1), s.Find(Shop + "grades.slot.profits.0.1]/background").GetComponent<Image>().color);
            Assert.Equal(new Vector2(280, 280), s.Find(Shop + "grades.profits.permanent.1]/icon").GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new Vector2(320, 320), s.Find(Shop + "grades.slot.profits.0.1]/icon").GetComponent<RectTransform>().sizeDelta);
            Res("resources.seeds").Increment(10);
            Assert.Contains(Shop + "grades.seeds.profits.1]/button: button\n", Shown(s));
            Run(s, "click " + Shop + "timeWarps.hour]/button", "click Canvas/WindowPurchaseConfirm/btnAction");
            Assert.Equal(3 * 3600, Res("resources.gold").Value - 500);
            Assert.Equal(35, Res("resources.gems").Value);
            Assert.Contains("removeads]/price: \"1.99 USD\"", Shown(s));
            Assert.Equal(new Color(0, 0.67058825f, 0.8901961f, 1), s.Find(Shop + "cyronor.rollandsplat.removeads]/background").GetComponent<Image>().color);
            Run(s, "click " + Shop + "cyronor.rollandsplat.removeads]/button", "click Canvas/WindowPurchaseConfirm/btnAction");
            Assert.Contains(Session.Log, x => x.Contains("Purchase 'cyronor.rollandsplat.removeads' failed"));
        }

        [Fact]
        public void CropsLootBoxActionsBuyAndOpen()
        {
            var s = new Session("farm");
            Assert.Contains("actions.lootBox.free]/price: \"Free\"", Run(s, "click Canvas/WindowTopRight/btnCrops"));
            var boxes = ReferenceType.LootBox.GetDatas<DataLootBoxesFarm>();
            Run(s, "click " + Crops + "actions.lootBox.free]/button", "click " + Crops + "actions.lootBox.single]/button", "click " + Crops + "actions.lootBox.single]/button");
            Assert.Equal(3, boxes.Total);
            Assert.Equal(100, ReferenceType.Actions.GetData<DataAction>("actions.lootBox.single").Reference.Price.Amount);
            Run(s, "click " + Crops + "actions.lootBox.common]/button");
            Assert.Equal(5, boxes.Owned);
            Run(s, "click " + Crops + "actions.lootBox.golden]/button");
            Assert.Equal(4, boxes.Total);
            Assert.Equal(1, boxes.GoldenBought);
            Assert.Equal(4, Session.Log.Count(x => x.StartsWith("Loot box")));
        }

        [Fact]
        public void TutorialShowsOnItsPage()
        {
            var s = new Session("farm");
            Assert.False(s.Find("Canvas/WindowTutorial").activeSelf);
            Run(s, "click Canvas/WindowTopRight/btnTasks");
            Assert.True(s.Find("Canvas/WindowTutorial").activeSelf);
            Assert.DoesNotContain("WindowTopRight", Shown(s));
        }

        [Fact]
        public void PlantImagesLaysOutAndAnimates()
        {
            var s = new Session("farm");
            var slot = s.Find("Canvas/Slot").GetComponent<SlotAnimations>();
            slot.PlantImages(ReferenceType.Plants.GetData<DataPlant>("plants.wheat"));
            Assert.Equal(3, slot.Items.Count);
            Assert.Equal(new[] { new Vector2(0, 120), new Vector2(-60, 80), new Vector2(40, 40) }, slot.Items.Select(x => x.Rect.anchoredPosition));
            var before = slot.Items[0].plant.rectTransform.localRotation;
            Run(s, "wait 0.5");
            Assert.NotEqual(before, slot.Items[0].plant.rectTransform.localRotation);
        }
    }
}