/*
 * Exercises ad rotation, purchases, analytics events, notifications and remote settings. Each test
 * builds a Session for a scene, sets game data directly, runs text commands and then searches the
 * static Session.Log. Values are read back through the same GetData lookups the game uses, and
 * assertions count or search log lines rather than relying on their positions.
 */
using System.IO;
using System.Linq;
using CyreLor;
using CyreLor.FARM;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ServicesTests
    {
        /// <summary>
        /// Product id of the remove-ads purchase, used both as a segment of the shop item path and
        /// as the key of its purchase data.
        /// </summary>
        private const string RemoveAds = "cyronor.rollandsplat.removeads";

        /// <summary>
        /// string.Join enumerates the lazy Select, so the commands run in the given order and their
        /// outputs are joined into one string.
        /// </summary>
        private static string Run(Session s, params string[] commands) => string.Join("", commands.Select(s.Execute));

        /// <summary>The networks whose ads were watched to their end, in order, from the log.</summary>
        private static string[] Watched() => Session.Log.Where(l => l.EndsWith("' watched")).Select(l => l.Substring(0, l.IndexOf(':'))).ToArray();

        [Fact]
        public void MarketAdsGoThroughTheNetworksInTurn()
        {
            var s = new Session("farm");
            foreach (var slot in new[] { "slots.0", "slots.1" })
                ReferenceType.Slots.GetData<DataSlotFarm>(slot).Sow(ReferenceType.Plants.GetData<DataPlant>("plants.wheat"));
            ReferenceType.Longs.GetData<DataLong>("longs.seasonStart").Set((long)ExtensionsBase.CurrentTime());
            // Each round opens the market, waits a tenth of a second and clicks its button. Four
            // rounds must watch ads from IronSource twice, then UnityAds, then AudienceNetwork,
            // and move from Market to Harvest each time.
            for (int i = 0; i < 4; i++) Run(s, "send UI RequestPage Page.Market", "wait 0.1", "click Canvas/WindowMarket/btnMarket");
            Assert.Equal(new[] { "IronSource", "IronSource", "UnityAds", "AudienceNetwork" }, Watched());
            Assert.Equal(4, Session.Log.Count(l => l == "UI: page Market -> Harvest"));
        }

        [Fact]
        public void AdResultComesWhenTheAdCloses()
        {
            var s = new Session("splat");
            // Ending the first five levels puts play past level five, where result closes start
            // counting toward an ad.
            foreach (var level in ReferenceType.Scenes.GetDatas<DataLevelsSplat>().Items.Take(5)) level.End(false, 0);
            // Three result closes bring an ad. The last page change must be Base -> NoAds, so that
            // page opens only once the ad result arrives.
            for (int i = 0; i < 3; i++) Run(s, "send UI RequestPage Page.Result", "click Canvas/WindowResultSplat/buttonNext");
            Assert.Equal("UI: page Base -> NoAds", Session.Log.Last(l => l.StartsWith("UI: page")));
        }

        [Fact]
        public void ShopPurchaseIsDeclinedAndCountsNothing()
        {
            var s = new Session("farm");
            // Opens the shop, picks the remove-ads item and confirms. The payment is declined, so
            // a warning is logged and the purchase count stays at zero.
            Run(s, "click Canvas/WindowTopRight/btnShop", $"click Canvas/WindowShopFarm/itemsParent/ItemShop[{RemoveAds}]/button", "click Canvas/WindowPurchaseConfirm/btnAction");
            Assert.Contains($"Warning: Purchase '{RemoveAds}' failed: PaymentDeclined", Session.Log);
            Assert.Equal(0, RemoveAds.GetData<DataPurchase>(ReferenceType.Purchases).Count);
        }

        [Fact]
        public void PurchaseAndNotificationEventsReachAmplitude()
        {
            // Starting the services scene on Android is enough to log the daily notification
            // schedule event checked below.
            new Session("services", "Android");
            var item = StaticType.InApp.Instance<IInAppListener>().GetProductById(RemoveAds);
            // The transaction id set here must appear as transaction_id in the Amplitude event,
            // next to the product's USD price.
            item.TransactionID = "t-1";
            StaticType.Analitycs.Instance<IAnalitycs>().SendPurchase(item);
            Assert.Contains($"Amplitude: transaction {{inapp_id: {RemoveAds}, currency: USD, price: 1.99, transaction_id: t-1}}", Session.Log);
            Assert.Contains("Amplitude: notification {id: daily, status: shedule}", Session.Log);
            // A separate playfab session logs the login event after two seconds of waiting.
            new Session("playfab").Execute("wait 2");
            Assert.Contains("Amplitude: login {success: True}", Session.Log);
        }

        [Fact]
        public void AndroidStartNotificationsAreScheduledAndReceived()
        {
            var session = new Session("services", "Android");
            // This call and the session start give two schedule entries, yet the channel is
            // registered only once.
            StaticType.NotificationsUnity.Instance<INotifications>().Shedule("daily", "notification_daily_title", "notification_daily_text", 5);
            Assert.Single(Session.Log, "Notifications: channel 'daily' registered");
            Assert.Equal(2, Session.Log.Count(l => l.StartsWith("Notifications: 'Your crops are ripe' scheduled on 'daily'")));
            // Nothing is received after 59 seconds. Two more seconds deliver the notification and
            // log exactly one receive event.
            session.Execute("wait 59");
            Assert.DoesNotContain("Amplitude: notification {id: daily, status: receive}", Session.Log);
            session.Execute("wait 2");
            Assert.Contains("Notifications: 'Your crops are ripe' delivered: Come back and harvest them", Session.Log);
            Assert.Single(Session.Log, "Amplitude: notification {id: daily, status: receive}");
        }

        [Fact]
        public void NotificationsAreNotScheduledOffAndroid()
        {
            try
            {
                // Off Android, no Notifications line may appear. The platform is process-wide, so
                // finally sets Android back for the other tests.
                new Session("services", "IPhonePlayer");
                Assert.DoesNotContain(Session.Log, l => l.StartsWith("Notifications:"));
            }
            finally { EngineHost.Platform = RuntimePlatform.Android; }
        }

        [Fact]
        public void RemoteSettingsSetLongsOnLoadAndOnResume()
        {
            var old = EngineHost.RemoteSettingsPath;
            // Points remote settings at a fresh temp file, so each write below changes what the
            // next fetch reads. Finally restores the old path.
            EngineHost.RemoteSettingsPath = Path.GetTempFileName();
            try
            {
                // The unknown key has no matching data, and loading the known key must still
                // succeed.
                File.WriteAllText(EngineHost.RemoteSettingsPath, "{ \"longs.counter.adsOnEndSession\": 5, \"longs.unknown\": 9 }");
                var session = new Session("services");
                var data = "longs.counter.adsOnEndSession".GetData<DataLong>(ReferenceType.Longs);
                Assert.Equal(5, data.Value);
                File.WriteAllText(EngineHost.RemoteSettingsPath, "{ \"longs.counter.adsOnEndSession\": 7 }");
                // Pausing does not fetch, so the value stays 5. Resuming fetches and applies 7.
                session.Execute("pause");
                Assert.Equal(5, data.Value);
                session.Execute("resume");
                Assert.Equal(7, data.Value);
                // A key the fetched settings lack keeps its local value.
                File.WriteAllText(EngineHost.RemoteSettingsPath, "{}");
                Run(session, "pause", "resume");
                Assert.Equal(7, data.Value);
            }
            finally { EngineHost.RemoteSettingsPath = old; }
        }
    }
}
