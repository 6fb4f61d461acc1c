using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CyreLor;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ServicesTests
    {
        private const string RemoveAds = "cyronor.rollandsplat.removeads";

        /// <summary>The networks that showed an ad, in order, from the log.</summary>
        private static string[] Shows() => Session.Log.Where(l => l.Contains("' shown") || l.Contains("show '"))
            .Select(l => l.Substring(0, l.IndexOf(':'))).ToArray();

        private static List<bool> ShowMany(string placement, int count)
        {
            var results = new List<bool>();
            for (int i = 0; i < count; i++) StaticType.AdsManager.Instance<IADS>().ShowAds(placement, results.Add);
            return results;
        }

        /// <summary>Replaces the container's providers, as the inspector would, and inits them again.</summary>
        private static void Rotate(params (StaticType type, int order, int max)[] providers)
        {
            var container = StaticType.AdsManager.Instance<AdsContainer>();
            BaseScene.Set(container, "advertisements", providers.Select(p => BaseScene.Set(BaseScene.Set(BaseScene.Set(
                new AdsMediationSettings(), "type", p.type), "order", p.order), "max", p.max)).ToList());
            container.Init();
        }

        [Fact]
        public void AdsContainerRotatesByOrderAndQuota()
        {
            new Session("services");
            var results = ShowMany("rewardedVideo", 5);
            Assert.Equal(new[] { "IronSource", "IronSource", "UnityAds", "AudienceNetwork", "IronSource" }, Shows());
            Assert.Equal(Enumerable.Repeat(true, 5), results);
        }

        [Fact]
        public void EachProviderShowsAndReportsOnce()
        {
            new Session("services");
            var results = new List<string>();
            foreach (var type in new[] { StaticType.AdsFacebook, StaticType.AdsUnity, StaticType.AdsIronSource })
                foreach (var placement in new[] { "rewardedVideo", "interstitial", "unknown" })
                    type.Instance<IADS>().ShowAds(placement, r => results.Add(type + " " + placement + " " + r));
            Assert.Equal(new[] { "AdsFacebook rewardedVideo True", "AdsFacebook interstitial False", "AdsFacebook unknown True",
                "AdsUnity rewardedVideo True", "AdsUnity interstitial True", "AdsUnity unknown True",
                "AdsIronSource rewardedVideo True", "AdsIronSource interstitial True", "AdsIronSource unknown True" }, results);
            Assert.Contains("IronSource: rewarded video 'rewardedVideo' shown", Session.Log);
            Assert.Contains("IronSource: interstitial 'unknown' shown", Session.Log);
        }

        [Fact]
        public void PurchaseIsDeclinedAndRestoreRestoresNothing()
        {
            var session = new Session("services");
            StaticType.InApp.Instance<IInAppListener>().BuyPurchase(RemoveAds);
            Assert.Equal(0, RemoveAds.GetData<DataPurchase>(ReferenceType.Purchases).Count);
            Assert.Contains($"Warning: Purchase '{RemoveAds}' failed: PaymentDeclined", Session.Log);
            session.Execute("send UI RestoreTransactions");
            Assert.Contains("Purchases restored: 0", Session.Log);
        }

        [Fact]
        public void PurchaseAndNotificationEventsReachAmplitude()
        {
            new Session("services", "Android");
            var item = StaticType.InApp.Instance<IInAppListener>().GetProductById(RemoveAds);
            item.TransactionID = "t-1";
            StaticType.Analitycs.Instance<IAnalitycs>().SendPurchase(item);
            Assert.Contains($"Amplitude: transaction {{inapp_id: {RemoveAds}, currency: USD, price: 1.99, transaction_id: t-1}}", Session.Log);
            Assert.Contains("Amplitude: notification {id: daily, status: shedule}", Session.Log);
            new Session("playfab").Execute("wait 2");
            Assert.Contains("Amplitude: login {success: True}", Session.Log);
        }

        [Fact]
        public void AndroidStartNotificationsAreScheduledAndReceived()
        {
            var session = new Session("services", "Android");
            StaticType.NotificationsUnity.Instance<INotifications>().Shedule("daily", "notification_daily_title", "notification_daily_text", 5);
            Assert.Single(Session.Log, "Notifications: channel 'daily' registered");
            Assert.Equal(2, Session.Log.Count(l => l.StartsWith("Notifications: 'Your crops are ripe' scheduled on 'daily'")));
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
                new Session("services", "IPhonePlayer");
                Assert.DoesNotContain(Session.Log, l => l.StartsWith("Notifications:"));
            }
            finally { EngineHost.Platform = RuntimePlatform.Android; }
        }

        [Fact]
        public void RemoteSettingsSetLongsOnLoadAndOnUpdate()
        {
            var old = EngineHost.RemoteSettingsPath;
            EngineHost.RemoteSettingsPath = Path.GetTempFileName();
            try
            {
                File.WriteAllText(EngineHost.RemoteSettingsPath, "{ \"longs.counter.adsOnEndSession\": 5, \"longs.unknown\": 9 }");
                new Session("services");
                var data = "longs.counter.adsOnEndSession".GetData<DataLong>(ReferenceType.Longs);
                Assert.Equal(5, data.Value);
                File.WriteAllText(EngineHost.RemoteSettingsPath, "{ \"longs.counter.adsOnEndSession\": 7 }");
                RemoteSettings.ForceUpdate();
                Assert.Equal(7, data.Value);
            }
            finally { EngineHost.RemoteSettingsPath = old; }
        }

        [Fact]
        public void ProviderWithZeroQuotaIsNeverShown()
        {
            new Session("services");
            Rotate((StaticType.AdsIronSource, 0, 0), (StaticType.AdsUnity, 1, 1), (StaticType.AdsFacebook, 2, 1));
            ShowMany("rewardedVideo", 4);
            Assert.Equal(new[] { "UnityAds", "AudienceNetwork", "UnityAds", "AudienceNetwork" }, Shows());
        }

        [Fact]
        public void AllQuotasZeroStillShows()
        {
            new Session("services");
            Rotate((StaticType.AdsUnity, 0, 0));
            Assert.Equal(new[] { true, true }, ShowMany("rewardedVideo", 2));
            Assert.Equal(2, Session.Log.Count(l => l == "Error: All ads counts is ZERO"));
        }

        [Fact]
        public void NoProviderWithAnAdReportsFailure()
        {
            new Session("services");
            Rotate((StaticType.AdsFacebook, 0, 1));
            Assert.Equal(new[] { false }, ShowMany("interstitial", 1));
            Assert.Contains("Error: All ads is not AVAILABLE", Session.Log);
        }
    }
}
