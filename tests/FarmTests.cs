/*
 * Drives the farm scene end to end through Session commands: "click" on paths, "send UI" with page
 * and data arguments, "wait" to advance time, and "screen" to dump every visible line. Saved
 * starts a session on a save folder built from profile text, so a test can begin with given
 * resources, slots, levels or bonuses. Results are read in three ways: from the change text a
 * command returns, from the full screen, and from data objects reached through ReferenceType.
 * Session.Log collects audio plays, page changes and purchase messages, which tests check by
 * content and by order.
 */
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
        /// <summary>
        /// Runs the commands in order and joins their returned texts, so one Contains can check the
        /// changes of the whole sequence.
        /// </summary>
        private static string Run(Session s, params string[] commands) => string.Join("", commands.Select(s.Execute));
        private static DataResource Res(string id) => ReferenceType.Resources.GetData<DataResource>(id);
        /// <summary>
        /// Full current screen, for states reached by waiting or by data changes, which return no
        /// change text.
        /// </summary>
        private static string Shown(Session s) => s.Execute("screen");
        /// <summary>
        /// Each prefix ends with "[" so that a card id plus "]/child" completes a path.
        /// </summary>
        private const string Shop = "Canvas/WindowShopFarm/itemsParent/ItemShop[", Crops = "Canvas/WindowCrops/itemsParent/ItemShop[";
        /// <summary>
        /// Gives 40 seeds and grade 1 of the seeds-profit permanent bonus; with it, the next-season
        /// bonus count ends at 200%.
        /// </summary>
        private const string SeedsBonus = "resources: {items: [{Id: 'resources.seeds', Value: 40}]}, permatentbonuses: {items: [{Id: 'pBonus.seeds.profits', Grade: 1}]}";

        /// <summary>
        /// A farm run on a save folder that holds this profile (the save file's collections).
        /// </summary>
        private static Session Saved(string profile)
        {
            // Braces turn the listed collections into one object literal.
            return new Session("farm", saveDir: SavedProfile.Folder("{" + profile + "}"));
        }

        [Fact]
        public void SettingsButtonsLeadWhereTheySay()
        {
            var s = new Session("farm");
            // The statistics window's close button appears only after settings and then the stat
            // button are clicked.
            Assert.Contains("WindowStat/btnClose", Run(s, "click Canvas/WindowTopRight/btnSettings", "click Canvas/WindowSettingsFarm/btnStat"));
            Run(s, "click Canvas/WindowStat/btnClose", "click Canvas/WindowTopRight/btnSettings", "click Canvas/WindowSettingsFarm/btnPurchases");
            // Restoring purchases with none bought logs a count of 0.
            Assert.Contains("Purchases restored: 0", Session.Log);
            // The language window replaces settings; closing it brings settings back, and closing
            // settings brings back the top-right buttons.
            Assert.Contains("+ Canvas/WindowLanguage/btnClose", Run(s, "click Canvas/WindowSettingsFarm/btnLanguage"));
            Assert.Contains("+ Canvas/WindowSettingsFarm/btnClose", Run(s, "click Canvas/WindowLanguage/btnClose"));
            Assert.Contains("+ Canvas/WindowTopRight/btnShop", Run(s, "click Canvas/WindowSettingsFarm/btnClose"));
        }

        [Fact]
        public void LanguagePickSwitchesTextsAndReturns()
        {
            var s = new Session("farm");
            // The language list shows English on the prefab itself and Russian on a clone.
            var shown = Run(s, "click Canvas/WindowTopRight/btnSettings", "click Canvas/WindowSettingsFarm/btnLanguage");
            Assert.Contains("WindowLanguage/buttonPrefab/text: \"English\"", shown);
            Assert.Contains("WindowLanguage/buttonPrefab(Clone)/text: \"Russian\"", shown);
            // Picking Russian returns to settings, and the statistics labels that follow are in
            // Russian, rows 0 through 11.
            Assert.Contains("+ Canvas/WindowSettingsFarm/btnStat", Run(s, "click Canvas/WindowLanguage/buttonPrefab(Clone)"));
            var stat = Run(s, "click Canvas/WindowSettingsFarm/btnStat");
            Assert.Contains("label[0]: \"Уровень\"", stat);
            Assert.Contains("label[11]: \"Сундуки\"", stat);
        }

        [Fact]
        public void StatShowsTwelveRowsFromProfile()
        {
            // 35 experience gives level 3, 1234 total gold shows as "1.234K", and there is one
            // harvest and one opened plant.
            var s = Saved("resources: {items: [{Id: 'resources.experience', Value: 35}, {Id: 'resources.gold.total', Value: 1234}]}, farm: {HarvestedTimes: 1}, plants: {items: [{Id: 'plants.corn', Opened: true}]}");
            var shown = Run(s, "send UI RequestPage Page.Stat");
            // Exactly twelve value rows, 0 through 11.
            Assert.Equal(12, shown.Split('\n').Count(x => x.Contains("WindowStat/value[")));
            foreach (var row in new[] { "subtitle: \"Level 3\"", "value[0]: \"3\"", "value[1]: \"35\"", "value[2]: \"1\"", "value[3]: \"1.234K\"", "value[10]: \"1\"", "value[11]: \"0\"" })
                Assert.Contains(row, shown);
        }

        [Fact]
        public void SiloUpgradesThroughRankGateAndPriceToMax()
        {
            var s = new Session("farm");
            var shown = Run(s, "send UI RequestPage Page.Silo");
            // On a fresh profile the silo button is disabled behind a level 4 requirement, with a
            // price of 100 and +30 minutes per upgrade.
            foreach (var row in new[] { "btnUpgrade: button (not interactable)", "status: \"Needs level 4\"", "price: \"100\"", "delta: \"+30 minutes\"", "iconMain: image Icons/Silo/silo_1", "ItemSilo[2]/level: \"3\"" })
                Assert.Contains(row, shown);
            // 100 experience passes the level gate, yet 50 gold is below the price of 100, so the
            // button stays disabled.
            s = Saved("resources: {items: [{Id: 'resources.experience', Value: 100}, {Id: 'resources.gold', Value: 50}]}");
            Assert.Contains("btnUpgrade: button (not interactable)", Run(s, "send UI RequestPage Page.Silo") + Shown(s));
            s = Saved("resources: {items: [{Id: 'resources.experience', Value: 100}, {Id: 'resources.gold', Value: 1500}]}");
            Assert.Contains("status: \"Ready to upgrade\"", Run(s, "send UI RequestPage Page.Silo") + Shown(s));
            // The first upgrade plays scoreUp.
            Run(s, "click Canvas/WindowSilo/btnUpgrade");
            Assert.Equal("Audio: play Sounds/scoreUp", Session.Log.Last());
            // Three upgrades take 1500 gold down to 100, so they cost 1400 together. The last one
            // reaches the maximum, removes the button and plays levelUp.
            Run(s, "click Canvas/WindowSilo/btnUpgrade", "click Canvas/WindowSilo/btnUpgrade");
            shown = Shown(s);
            Assert.Contains("status: \"Maxed\"", shown);
            Assert.DoesNotContain("btnUpgrade", shown);
            Assert.Equal(100, Res("resources.gold").Value);
            Assert.Equal("Audio: play Sounds/levelUp", Session.Log.Last());
        }

        [Fact]
        public void SavedSunAndRainBonusesRunOn()
        {
            // Wheat is in slot 0, the sun has 3 s left and the rain 100 s; the rain shows as 2X
            // with 01:40, which is 100 s.
            var s = Saved(SeedsBonus + ", slots: {items: [{Id: 'slots.0', PlantId: 'plants.wheat'}]}, timebonuses: {items: [{Id: 'timeBonuses.sun', Seconds: 3}, {Id: 'timeBonuses.rain', Seconds: 100}]}");
            var shown = Shown(s);
            Assert.Contains("cloudValue: \"2X\"", shown);
            Assert.Contains("cloudTime: \"01:40\"", shown);
            Assert.Contains("Audio: play Sounds/levelUp", Session.Log);
            // A path sent with IncomeCollected clones the sun icon under btnSun and hides the
            // original.
            Run(s, "send UI IncomeCollected Canvas/WindowSun/sunIcon");
            Assert.NotNull(s.Find("Canvas/WindowSun/btnSun/sunIcon(Clone)"));
            Assert.False(s.Find("Canvas/WindowSun/sunIcon").activeSelf);
            // Three times faster: the count that takes 3.1 s ends within 1.1 s.
            Assert.Contains("val: \"200%\"", Run(s, "send UI RequestPage Page.NextSeasonBonus", "wait 1.1"));
            // Two more seconds end the count: the page moves to SunResult, popup is the last
            // sound, and current income is 1.
            Run(s, "wait 2");
            Assert.Contains("UI: page NextSeasonBonus -> SunResult", Session.Log);
            Assert.Equal("Audio: play Sounds/popup", Session.Log.Last(x => x.StartsWith("Audio")));
            Assert.Equal(1, ReferenceType.Slots.GetDatas<DataSlotsFarm>().CurrentIncome);
            // Back on Base, two seconds later the rain timer has dropped below 01:40.
            Assert.Contains("cloudTime: \"01:3", Run(s, "send UI RequestPage Page.Base", "wait 2"));
            // Clicking the sun opens the BonusSun page.
            Assert.Contains("UI: page Base -> BonusSun", Run(s, "click Canvas/WindowSun/btnSun") + string.Join("\n", Session.Log));
        }

        [Fact]
        public void ShopNotificationSoundsOnceUntilTheShopOpens()
        {
            var s = new Session("farm");
            // Two notifications in a row play the popup sound once; after the shop is opened and
            // closed, a new notification plays it again.
            Run(s, "send UI ShopNotification", "send UI ShopNotification", "wait 1");
            Assert.Equal(1, Session.Log.Count(x => x == "Audio: play Sounds/popup"));
            Run(s, "click Canvas/WindowTopRight/btnShop", "click Canvas/WindowShopFarm/btnClose", "send UI ShopNotification", "wait 1");
            Assert.Equal(2, Session.Log.Count(x => x == "Audio: play Sounds/popup"));
        }

        [Fact]
        public void MarketOpensWithSlotsAndGoesToHarvest()
        {
            // There are 1234 season gold but no planted slots, so the market asks for more slots
            // and offers only OK.
            var s = Saved("resources: {items: [{Id: 'resources.gold.season', Value: 1234}]}");
            var shown = Run(s, "send UI RequestPage Page.Market");
            Assert.Contains("text1: \"Fill more slots\"", shown);
            Assert.Contains("buttonText: \"OK\"", shown);
            // Each slot is named by a data argument on the PickPlant request, then wheat is picked
            // for it.
            foreach (var slot in new[] { "slots.0", "slots.1" })
                Run(s, "send UI RequestPage Page.PickPlant data:Slots:" + slot, "click Canvas/WindowPickPlant/itemsParent/ItemPickPlant[plants.wheat]/button");
            shown = Run(s, "send UI RequestPage Page.Market", "wait 0.1");
            // With two wheat slots the market offers +61 and +122% and leads to the market.
            foreach (var row in new[] { "value1: \"+61\"", "value2: \"+122%\"", "buttonText: \"To market\"" })
                Assert.Contains(row, shown);
            Run(s, "click Canvas/WindowMarket/btnMarket");
            Assert.Contains("UI: page Market -> Harvest", Session.Log);
            Assert.Contains("+ Canvas/WindowNextSeason/value4: \"+61\"", Run(s, "send UI RequestPage Page.NextSeason"));
            Run(s, "click Canvas/WindowNextSeason/btnMarket");
            Assert.Contains("UI: page NextSeason -> NextSeasonBonus", Session.Log);
            // The 61 shown ends up as seeds, and season gold is reset to 0.
            Assert.Equal(61, Res("resources.seeds").Value);
            Assert.Equal(0, Res("resources.gold.season").Value);
            // The new season restarts the market's timer: until it runs out, an ad opens the market.
            Assert.Contains("buttonText: \"Watch an ad\"", Run(s, "send UI RequestPage Page.Market", "wait 0.1"));
            // Clearing the log leaves only the transition made by the ad path for the check below.
            Session.Log.Clear();
            Run(s, "click Canvas/WindowMarket/btnMarket", "wait 1");
            Assert.Contains("UI: page Market -> Harvest", Session.Log);
        }

        [Fact]
        public void NewSeasonBonusCountsUpWithSound()
        {
            var s = Saved(SeedsBonus);
            // The count starts at 0% with a popup sound and is still 0% after 0.5 s. It has moved
            // by 2 s and reads 200% by 3.5 s, with scoreUp played more than five times on the way.
            Assert.Contains("val: \"0%\"", Run(s, "send UI RequestPage Page.NextSeasonBonus"));
            Assert.Contains("Audio: play Sounds/popup", Session.Log);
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
            // Six children, including an ItemPickPlant row without an id whose button is not
            // interactable. Only grain plants are shown, so carrot is absent.
            Assert.Equal(6, s.Find("Canvas/WindowPickPlant/itemsParent").transform.childCount);
            foreach (var row in new[] { "ItemPickPlant[plants.wheat]/title: \"Wheat\"", "ItemPickPlant[plants.corn]/title: \"Corn\"", "ItemPickPlant/button: button (not interactable)", "title: \"Pick a grain\"" })
                Assert.Contains(row, shown);
            Assert.DoesNotContain("carrot", shown);
            // Picking corn returns to the base page and stores the plant id on slot 0.
            Assert.Contains("+ Canvas/WindowTopRight/btnShop", Run(s, "click Canvas/WindowPickPlant/itemsParent/ItemPickPlant[plants.corn]/button"));
            Assert.Equal("plants.corn", ReferenceType.Slots.GetData<DataSlotFarm>("slots.0").PlantId);
        }

        [Fact]
        public void PopupsForSlotChangesAndRankUp()
        {
            // Buying the profit and interval grades for planted slot 0 shows "Profit x2" and
            // "Speed x2" once the shop closes.
            var s = Saved("slots: {items: [{Id: 'slots.0', PlantId: 'plants.wheat'}]}");
            Run(s, "click Canvas/WindowTopRight/btnShop");
            foreach (var grade in new[] { "grades.slot.profits.0.1", "grades.slot.interval.0.1" })
                Run(s, "click " + Shop + grade + "]/button", "click Canvas/WindowPurchaseConfirm/btnAction");
            var shown = Run(s, "click Canvas/WindowShopFarm/btnClose", "wait 0.1") + Shown(s);
            Assert.Contains("text: \"Profit x2\"", shown);
            Assert.Contains("text: \"Speed x2\"", shown);
            // 12 experience reaches level 2; the popup shows +10, and gems go from the starting 50
            // to 60.
            Res("resources.experience").Increment(12);
            shown = Shown(s);
            Assert.Contains("textLevelUp: \"Level 2\"", shown);
            Assert.Contains("valueLevelUp: \"+10\"", shown);
            Assert.Equal(60, Res("resources.gems").Value);
            // Both popups are gone after 4 s.
            Run(s, "wait 4");
            Assert.DoesNotContain("Profit x2", Shown(s));
        }

        [Fact]
        public void PurchaseConfirmReturnsOrBuys()
        {
            var s = new Session("farm");
            Run(s, "click Canvas/WindowTopRight/btnShop");
            Assert.Contains("+ Canvas/WindowPurchaseConfirm/btnAction", Run(s, "click " + Shop + "actions.seeds]/button"));
            // Closing the confirm window returns to the shop with nothing charged; confirming buys
            // 25 seeds for 10 gems.
            Assert.Contains("+ Canvas/WindowShopFarm/btnClose", Run(s, "click Canvas/WindowPurchaseConfirm/btnClose"));
            Assert.Equal(50, Res("resources.gems").Value);
            Run(s, "click " + Shop + "actions.seeds]/button");
            Assert.Contains("+ Canvas/WindowShopFarm/btnClose", Run(s, "click Canvas/WindowPurchaseConfirm/btnAction"));
            Assert.Equal(40, Res("resources.gems").Value);
            Assert.Equal(25, Res("resources.seeds").Value);
            // A confirmed buy the price no longer allows changes nothing.
            Run(s, "click " + Shop + "actions.seeds]/button");
            // Gems fall from 40 to 5 while the confirm window is open. Since 5 is below the price
            // of 10, confirming leaves gems and seeds unchanged.
            Res("resources.gems").Increment(-35);
            Run(s, "click Canvas/WindowPurchaseConfirm/btnAction");
            Assert.Equal(5, Res("resources.gems").Value);
            Assert.Equal(25, Res("resources.seeds").Value);
        }

        [Fact]
        public void ReopenedShopLeavesOldCardsBehind()
        {
            var s = new Session("farm");
            Run(s, "click Canvas/WindowTopRight/btnShop");
            // The button kept from the first opening stays interactable while the card on the
            // reopened shop turns disabled at 5 gems, so each opening builds new cards.
            var old = s.Find(Shop + "actions.seeds]/button").GetComponent<Button>();
            Run(s, "click Canvas/WindowShopFarm/btnClose", "click Canvas/WindowTopRight/btnShop");
            Res("resources.gems").Increment(-45);
            Assert.Contains(Shop + "actions.seeds]/button: button (not interactable)", Shown(s));
            Assert.True(old.interactable);
        }

        [Fact]
        public void LootBoxesInfoShowsRaritiesAndWeights()
        {
            var s = new Session("farm");
            // The info window lists rarity names and percentages for common and golden boxes.
            var shown = Run(s, "click Canvas/WindowTopRight/btnCrops", "click Canvas/WindowCrops/btnInfo");
            var rows = new[] { "commonTexts[0]: \"Common\"", "goldenTexts[3]: \"Legendary\"", "commonValues[0]: \"60%\"", "commonValues[3]: \"5%\"", "goldenValues[1]: \"40%\"", "goldenValues[2]: \"30%\"" };
            foreach (var row in rows)
                Assert.Contains(row, shown);
            Assert.Contains("+ Canvas/WindowCrops/btnInfo", Run(s, "click Canvas/WindowLootBoxesInfo/btnClose"));
        }

        [Fact]
        public void ShopCardsFollowPriceCurrencyAndAffordability()
        {
            var s = Saved("slots: {items: [{Id: 'slots.0', PlantId: 'plants.corn'}]}");
            var shown = Run(s, "click Canvas/WindowTopRight/btnShop");
            // With corn in slot 0: seeds grade 1 costs 10 and is disabled, grade 2 is blocked, the
            // slot grade can be bought, the time warp is priced in gems, and the permanent grade
            // has a crown.
            foreach (var row in new[] { "grades.seeds.profits.1]/button: button (not interactable)", "grades.seeds.profits.1]/price: \"10\"", "grades.seeds.profits.2]/textBloxker", "grades.slot.profits.0.1]/button: button", "timeWarps.hour]/iconPrice: image Icons/gems", "grades.profits.permanent.1]/crown" })
                Assert.Contains(row, shown);
            foreach (var row in new[] { "grades.slot.profits.0.1]/text: \"Corn profits 2X\"", "grades.seeds.profits.1]/text: \"Seeds earn 2 times more\"", "timeWarps.hour]/text: \"Time warp 1h 0m\"", "timeWarps.hour]/title: \"Time warp\"" })
                Assert.Contains(row, shown);
            foreach (var card in new[] { "actions.seeds]/", "timeWarps.hour]/", "removeads]/" })
            {
                // Action, time-warp and remove-ads cards get neither a crown nor a blocker.
                Assert.DoesNotContain(card + "crown", shown);
                Assert.DoesNotContain(card + "textBloxker", shown);
            }
            Assert.Equal(new Color(1, 0.69803923f, 0.16470589f, 1), s.Find(Shop + "grades.slot.profits.0.1]/background").GetComponent<Image>().color);
            // Icon size differs by card kind: 280 for the permanent grade, 320 for the slot grade.
            Assert.Equal(new Vector2(280, 280), s.Find(Shop + "grades.profits.permanent.1]/icon").GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new Vector2(320, 320), s.Find(Shop + "grades.slot.profits.0.1]/icon").GetComponent<RectTransform>().sizeDelta);
            Run(s, "click " + Shop + "actions.seeds]/button", "click Canvas/WindowPurchaseConfirm/btnAction");
            // Buying seeds makes seeds grade 1 buyable; the trailing newline rules out a "(not
            // interactable)" suffix.
            Assert.Contains(Shop + "grades.seeds.profits.1]/button: button\n", Shown(s));
            Run(s, "click " + Shop + "timeWarps.hour]/button", "click Canvas/WindowPurchaseConfirm/btnAction");
            // Gold rises by 3 × 3600 = 10800 over the starting 500. Gems are 50 − 10 for seeds −
            // 15 for the warp = 25.
            Assert.Equal(3 * 3600, Res("resources.gold").Value - 500);
            Assert.Equal(25, Res("resources.gems").Value);
            Assert.Contains("removeads]/price: \"1.99 USD\"", Shown(s));
            Assert.Equal(new Color(0, 0.67058825f, 0.8901961f, 1), s.Find(Shop + "cyronor.rollandsplat.removeads]/background").GetComponent<Image>().color);
            // The remove-ads card is priced in USD, and its purchase is logged as failed.
            Run(s, "click " + Shop + "cyronor.rollandsplat.removeads]/button", "click Canvas/WindowPurchaseConfirm/btnAction");
            Assert.Contains(Session.Log, x => x.Contains("Purchase 'cyronor.rollandsplat.removeads' failed"));
        }

        [Fact]
        public void CropsOpenOwnedOrBoughtLootBoxes()
        {
            var s = new Session("farm");
            Assert.Contains("actions.lootBox.free]/price: \"Free\"", Run(s, "click Canvas/WindowTopRight/btnCrops"));
            var boxes = ReferenceType.LootBox.GetDatas<DataLootBoxesFarm>();
            // Nothing is owned, so the free button opens nothing and Total stays 0.
            Run(s, "click " + Crops + "actions.lootBox.free]/button");
            Assert.Equal(0, boxes.Total);
            // A single box costs 50 gold (500 to 450) and opens at once, so Total becomes 1 while
            // Owned stays 0.
            Run(s, "click " + Crops + "actions.lootBox.single]/button");
            Assert.Equal(1, boxes.Total);
            Assert.Equal(450, Res("resources.gold").Value);
            Assert.Equal(0, boxes.Owned);
            Run(s, "click " + Crops + "actions.lootBox.common]/button");
            Assert.Equal(5, boxes.Owned);
            // The common pack adds 5 owned boxes; the free button then opens one (4 left) and a
            // golden box is bought, making Total 3.
            Run(s, "click " + Crops + "actions.lootBox.free]/button", "click " + Crops + "actions.lootBox.golden]/button");
            Assert.Equal(4, boxes.Owned);
            Assert.Equal(3, boxes.Total);
            Assert.Equal(1, boxes.GoldenBought);
            Assert.Contains("actions.lootBox.free]/textBoxesCount: \"4\"", Run(s, "click Canvas/WindowCrops/btnClose", "click Canvas/WindowTopRight/btnCrops"));
        }

        [Fact]
        public void SingleLootBoxWhosePaymentFailsOpensNothing()
        {
            // Three bought before: the next costs 4 x 50.
            var s = Saved("resources: {items: [{Id: 'resources.gold', Value: 150}]}, lootbox: {Bought: 3}");
            // 150 gold is below 4 × 50 = 200, so nothing is charged, opened or logged.
            Run(s, "click Canvas/WindowTopRight/btnCrops", "click " + Crops + "actions.lootBox.single]/button");
            Assert.Equal(150, Res("resources.gold").Value);
            Assert.Equal(0, ReferenceType.LootBox.GetDatas<DataLootBoxesFarm>().Total);
            Assert.DoesNotContain(Session.Log, x => x.StartsWith("Loot box"));
        }

        [Fact]
        public void TutorialShowsOnItsPage()
        {
            var s = new Session("farm");
            // The tutorial window stays hidden until the tasks button opens its page, which also
            // hides the top-right buttons.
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
            // Wheat lays out three plants at fixed anchored positions; half a second later the
            // first plant's rotation has changed.
            slot.PlantImages(ReferenceType.Plants.GetData<DataPlant>("plants.wheat"));
            Assert.Equal(3, slot.Items.Count);
            Assert.Equal(new[] { new Vector2(0, 120), new Vector2(-60, 80), new Vector2(40, 40) }, slot.Items.Select(x => x.Rect.anchoredPosition));
            var before = slot.Items[0].plant.rectTransform.localRotation;
            Run(s, "wait 0.5");
            Assert.NotEqual(before, slot.Items[0].plant.rectTransform.localRotation);
        }

        [Fact]
        public void FlippedPlantTurnsItsShadowWithIt()
        {
            var s = new Session("farm");
            var wheat = ReferenceType.Plants.GetData<DataPlant>("plants.wheat");
            // The animation kind is set on the plant's reference before PlantImages, so the slot
            // uses it.
            wheat.Reference.SeedsAnimation = SeedsImageAnimation.JumpBounceJSwing;
            var slot = s.Find("Canvas/Slot").GetComponent<SlotAnimations>();
            slot.PlantImages(wheat);
            // The second plant hops within 10 s and lands mirrored.
            var pair = slot.Items[1];
            float start = pair.plant.rectTransform.localScale.x;
            Run(s, "wait 11");
            // Landing mirrored flips the sign of x scale for both the plant and its shadow.
            Assert.Equal(-start, pair.plant.rectTransform.localScale.x);
            Assert.Equal(-start, pair.shadow.rectTransform.localScale.x);
        }
    }
}
