/*
 * Drives the merge game through text commands on a Session and checks the results in two ways: by
 * searching the screen dump and by reading the game's data records directly. Screen dump entries
 * read as a path followed by ': "text"', ': image name' or ': button', with an optional '(not
 * interactable)'. Each test builds its own session, either the default one or one started from a
 * saved JSON profile, then sends messages, clicks, drops and waits before asserting. Shop cards
 * and board slots are addressed by id in brackets, so the path constants below are only prefixes.
 */
using System.Linq;
using CyreLor;
using CyreLor.UI;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MergeTests
    {
        /// <summary>
        /// Shop cards are found by appending '[unitId]/child'. Board ends with a slash so that
        /// 'Row[n]/Slot[slotId]' can follow it.
        /// </summary>
        const string Shop = "Canvas/WindowShopMergeGame/content/ItemShopUnit";
        const string Board = "Canvas/WindowBoardMergeGame/rowsParent/";

        /// <summary>
        /// Matches a substring across every line the session has logged, so a longer log entry that
        /// contains the text still counts.
        /// </summary>
        static bool Logged(string text) => Session.Log.Any(x => x.Contains(text));
        /// <summary>
        /// Slot and Resource read the current data records rather than the screen, so they see a
        /// purchase or a move as soon as the game applies it.
        /// </summary>
        static DataSlot Slot(string id) => id.GetData<DataSlot>(ReferenceType.Slots);
        static double Resource(string id) => id.GetData<DataResource>(ReferenceType.Resources).Value;

        /// <summary>
        /// A merge run over a profile saved in its save folder.
        /// </summary>
        static Session WithProfile(string profile)
        {
            return new Session("merge", saveDir: SavedProfile.Folder(profile));
        }

        [Fact]
        public void ShopCardsShowUnitsByOwnershipAndPrice()
        {
            var s = new Session("merge");
            s.Execute("send UI RequestPage Page.Shop");
            var screen = s.Execute("screen");
            // Units.1 shows its real name and a gold price of 40. The purchase test takes that
            // same 40 from 100 gold.
            Assert.Contains(Shop + "[units.1]/unitName: \"Rookie\"", screen);
            Assert.Contains(Shop + "[units.1]/charactersPlacer/ItemCharacterView(Clone)/value: \"20%\"", screen);
            Assert.Contains(Shop + "[units.1]/buyButtonPlacer/ItemPriceViewUnit(Clone)/priceText: \"40\"", screen);
            Assert.Contains(Shop + "[units.1]/btnBackImage: image UI/imgGoldPriceButton", screen);
            // Units.2 hides its name behind question marks but still shows its slot icon, a -20%
            // sale and a gem price, and its button stays interactable.
            Assert.Contains(Shop + "[units.2]/unitName: \"??????\"", screen);
            Assert.Contains(Shop + "[units.2]/unitIcon: image Units/unit_2_slot", screen);
            Assert.Contains(Shop + "[units.2]/saleText: \"-20%\"", screen);
            // The sale icon's visibility is read from the scene object because activeSelf is not
            // part of the dump. Only the discounted card shows the icon.
            Assert.True(s.Find(Shop + "[units.2]/saleIcon").activeSelf);
            Assert.False(s.Find(Shop + "[units.1]/saleIcon").activeSelf);
            Assert.Contains(Shop + "[units.2]/btnBackImage: image UI/imgGemPriceButton", screen);
            Assert.Contains(Shop + "[units.2]/buttonBuy: button", screen);
            // Units.3 is locked by level: it shows a hidden icon, a requirement text in place of
            // the price, and a button that is not interactable.
            Assert.Contains(Shop + "[units.3]/unitIcon: image Units/unit_3_hidden", screen);
            Assert.Contains(Shop + "[units.3]/buyButtonPlacer/ItemRequirement(Clone)/requirementText: \"Needs level 2\"", screen);
            Assert.Contains(Shop + "[units.3]/buttonBuy: button (not interactable)", screen);
        }

        [Fact]
        public void ShopCardBuysIntoFreeSlotOrOpensGemShop()
        {
            var s = new Session("merge");
            s.Execute("send UI RequestPage Page.Shop");
            s.Execute("click " + Shop + "[units.1]/buttonBuy");
            s.Execute("wait 1");
            // Default gold is 100, as the ads and no-slot tests see it unchanged, so one purchase
            // at 40 leaves 60.
            Assert.Equal(60, Resource("resources.gold"));
            // Slots.4 is the first empty slot on the default board, so the bought unit lands
            // there. BuyNumber counts purchases of the unit.
            Assert.Equal("units.1", Slot("slots.4").UnitId);
            Assert.True(Logged("Slot slots.4: Bought units.1"));
            Assert.Equal(1, "units.1".GetData<DataUnit>(ReferenceType.Units).BuyNumber);
            // After a second click the card switches to the unavailable background and a disabled
            // button.
            s.Execute("click " + Shop + "[units.1]/buttonBuy");
            s.Execute("wait 1");
            var screen = s.Execute("screen");
            Assert.Contains(Shop + "[units.1]/btnBackImage: image UI/imgUnavailableButton", screen);
            Assert.Contains(Shop + "[units.1]/buttonBuy: button (not interactable)", screen);
            // With 5 gems the gem-priced card does not buy. Instead it changes the page from Shop
            // to GemShop and leaves the gems at 5.
            s.Execute("click " + Shop + "[units.2]/buttonBuy");
            s.Execute("wait 1");
            Assert.True(Logged("page Shop -> GemShop"));
            Assert.Equal(5, Resource("resources.gems"));
        }

        [Fact]
        public void AdsPricedCardBuysOnceTheAdIsWatched()
        {
            var s = new Session("merge");
            // Retargets the reference price of units.1 to the ads resource before the shop page is
            // built, so the card draws the ADS button.
            ReferenceType.Units.GetRef<ReferenceUnit>("units.1").Price.ResourceId = "resources.ads";
            s.Execute("send UI RequestPage Page.Shop");
            Assert.Contains(Shop + "[units.1]/btnBackImage: image UI/imgADSPriceButton", s.Execute("screen"));
            // The next ad is skipped, so the first click places nothing. The ad shown on the
            // second click is watched and completes the purchase.
            s.Execute("ads skip");
            s.Execute("click " + Shop + "[units.1]/buttonBuy");
            s.Execute("wait 1");
            Assert.Null(Slot("slots.4").UnitId);
            s.Execute("click " + Shop + "[units.1]/buttonBuy");
            s.Execute("wait 1");
            Assert.True(Logged("'rewardedVideo' watched"));
            Assert.Equal("units.1", Slot("slots.4").UnitId);
            // An ads price takes no gold, so gold stays at its default of 100.
            Assert.Equal(100, Resource("resources.gold"));
        }

        [Fact]
        public void PurchaseMakesTheCardsItUnlocksBuyable()
        {
            // 600 gold and 20 gems are enough for the units.2 gem card and then for the units.3
            // gold price of 500.
            var s = WithProfile("{ \"resources\": { \"items\": [ { \"id\": \"resources.gold\", \"Value\": 600 }, { \"id\": \"resources.gems\", \"Value\": 20 } ] } }");
            s.Execute("send UI RequestPage Page.Shop");
            s.Execute("click " + Shop + "[units.2]/buttonBuy");
            s.Execute("wait 1");
            var screen = s.Execute("screen");
            // Buying units.2 unlocks units.3: its requirement text gives way to a price of 500,
            // and its button becomes interactable.
            Assert.Contains(Shop + "[units.3]/buyButtonPlacer/ItemPriceViewUnit(Clone)/priceText: \"500\"", screen);
            Assert.Contains(Shop + "[units.3]/buttonBuy: button", screen);
            s.Execute("click " + Shop + "[units.3]/buttonBuy");
            s.Execute("wait 1");
            // Slots.4 already holds units.2, so units.3 goes to slots.5.
            Assert.True(Logged("Slot slots.5: Bought units.3"));
        }

        [Fact]
        public void ShopCardWithoutFreeSlotShowsCaption()
        {
            // Filling slots.4 and slots.5 leaves no free slot. The caption stays absent until a
            // purchase is tried.
            var s = WithProfile("{ \"slots\": { \"items\": [ { \"id\": \"slots.4\", \"UnitId\": \"units.1\" }, { \"id\": \"slots.5\", \"UnitId\": \"units.1\" } ] } }");
            const string Caption = "Canvas/WindowShopMergeGame/noSlotCaption/text: \"No free slot\"";
            s.Execute("send UI RequestPage Page.Shop");
            Assert.DoesNotContain(Caption, s.Execute("screen"));
            s.Execute("click " + Shop + "[units.1]/buttonBuy");
            // The caption appears within half a second of the click and costs nothing. It is gone
            // by 2.5 seconds.
            s.Execute("wait 0.5");
            Assert.Contains(Caption, s.Execute("screen"));
            Assert.Equal(100, Resource("resources.gold"));
            s.Execute("wait 2");
            Assert.DoesNotContain(Caption, s.Execute("screen"));
        }

        [Fact]
        public void BoardLaysOutSlotsUnitsAndVipSlot()
        {
            var s = new Session("merge");
            var screen = s.Execute("screen");
            // Slots are grouped into rows. Slots.1 sits in Row[0] with units.1 under its unitRoot,
            // while slots.4 in Row[1] has only its empty slot image.
            Assert.Contains(Board + "Row[0]/Slot[slots.1]/unitRoot/Unit[units.1]/icon: image Units/unit_1_slot", screen);
            Assert.Contains(Board + "Row[1]/Slot[slots.4]/normalSlot: image none", screen);
            Assert.DoesNotContain(Board + "Row[1]/Slot[slots.4]/unitRoot/Unit", screen);
            // Row[1] also ends with a '+' slot whose button switches the page from Base to VIP.
            Assert.Contains(Board + "Row[1]/Slot[+]/addSlot: image none", screen);
            s.Execute("click " + Board + "Row[1]/Slot[+]/button");
            Assert.True(Logged("page Base -> VIP"));
        }

        [Fact]
        public void DropMovesUnitOnlyAfterTutorial()
        {
            var s = new Session("merge");
            string unit = Board + "Row[0]/Slot[slots.1]/unitRoot/Unit[units.1]";
            // Before the main tutorial is completed a drop changes nothing: slots.1 keeps its unit
            // and slots.4 stays empty.
            s.Execute($"drop {unit} {Board}Row[1]/Slot[slots.4]");
            Assert.Equal("units.1", Slot("slots.1").UnitId);
            Assert.Null(Slot("slots.4").UnitId);
            // This new session's profile marks tutorials.main completed. The same drop now moves
            // units.1 into slots.4, and its view follows it there.
            s = WithProfile("{ \"tutorials\": { \"items\": [ { \"id\": \"tutorials.main\", \"IsCompleted\": true } ] } }");
            s.Execute($"drop {unit} {Board}Row[1]/Slot[slots.4]");
            Assert.Null(Slot("slots.1").UnitId);
            Assert.Contains(Board + "Row[1]/Slot[slots.4]/unitRoot/Unit[units.1]/icon: image Units/unit_1_slot", s.Execute("screen"));
            // Dropping another units.1 onto the now occupied slots.4 leaves that unit in slots.2.
            s.Execute($"drop {Board}Row[0]/Slot[slots.2]/unitRoot/Unit[units.1] {Board}Row[1]/Slot[slots.4]");
            Assert.Equal("units.1", Slot("slots.2").UnitId);
        }

        [Fact]
        public void SpawnTakesUnitsWhileFewerThanSpawnsAreBusy()
        {
            var s = new Session("merge");
            // Drops the units of slots.1 to slots.3 onto the first spawn, one after another.
            for (int i = 1; i <= 3; i++) s.Execute($"drop {Board}Row[0]/Slot[slots.{i}]/unitRoot/Unit[units.1] Canvas/WindowBoardMergeGame/spawnsParent/Spawn[0]");
            Assert.Equal(UnitState.Busy, Slot("slots.1").State);
            Assert.Equal(UnitState.Busy, Slot("slots.2").State);
            // The spawn took the first two units and marked them Busy. The third was refused and
            // stays Normal.
            Assert.Equal(UnitState.Normal, Slot("slots.3").State);
        }

        [Fact]
        public void SpinItemShowsPriceAndTakesValue()
        {
            var s = new Session("merge");
            var price = ReferenceType.Units.GetRef<ReferenceUnit>("units.1").Price;
            // The spin item is named after the price's id and shows the price's amount and
            // resource icon. SetValue then replaces the amount text with any string.
            var spin = UIItemType.ItemSpin.Create<ItemSpinMergeGames>(s.Find("Canvas").transform, price);
            var screen = s.Execute("screen");
            Assert.Contains("Canvas/ItemSpin[prices.unit_1]/priceText: \"40\"", screen);
            Assert.Contains("Canvas/ItemSpin[prices.unit_1]/valutaIcon: image Icons/gold", screen);
            spin.SetValue("x2");
            Assert.Contains("Canvas/ItemSpin[prices.unit_1]/priceText: \"x2\"", s.Execute("screen"));
        }

        [Fact]
        public void GiftItemShowsRewardIconAndText()
        {
            var s = new Session("merge");
            // TextRight holds a text key, and the gift shows the text that key resolves to rather
            // than the key itself.
            UIItemType.ItemSpecialGift.Create(s.Find("Canvas").transform, new ReferenceRewardUniversal { Icon = "Icons/gems", TextRight = "unit_2" });
            var screen = s.Execute("screen");
            Assert.Contains("Canvas/ItemSpecialGift(Clone)/icon: image Icons/gems", screen);
            Assert.Contains("Canvas/ItemSpecialGift(Clone)/boostInfoText: \"Soldier\"", screen);
        }

        [Fact]
        public void SpecButtonAndRowItemsAreBuiltWithTheirNames()
        {
            var s = new Session("merge");
            UIItemType.ItemSpecButton.Create(s.Find("Canvas").transform);
            // The slots row is named after the number it is given, so 7 yields Row[7], matching
            // the board's Row[n] paths.
            UIItemType.ItemSlotsRow.Create(s.Find("Canvas").transform, 7);
            Assert.Contains("Canvas/ItemSpecButton(Clone)/button: button", s.Execute("screen"));
            Assert.NotNull(s.Find("Canvas/Row[7]"));
        }
    }
}
