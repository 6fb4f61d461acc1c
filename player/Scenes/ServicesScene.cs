using System.Collections.Generic;
using CyreLor;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// The services: the common ones plus ads, purchases, analytics, notifications and remote
    /// settings (AddServices), with the Config/Services data.
    /// </summary>
    public static class ServicesScene
    {
        public static void Build(Session session)
        {
            BaseScene.Build(session);
            StaticType.References.Instance<ReferencesContainer>().Folders.Add("Config/Services");
            StaticType.Localization.Instance<Localization>().Folders.Add("Localization/Services");
            AddServices(session, "longs.counter.adsOnEndSession");
        }

        /// <summary>
        /// Under Services: the ads (AddAds); purchases; Amplitude; notifications with a daily one in
        /// 1 minute; remote settings for the given Longs keys.
        /// </summary>
        public static void AddServices(Session session, params string[] remoteLongKeys)
        {
            AddAds();
            var services = BaseScene.Services;
            BaseScene.Add<UnityPurchasingAPI>(services);
            With(BaseScene.Add<AmplitudeAPI>(services), "id", "services");
            With(BaseScene.Add<AndroidNotificationSystem>(services), "startNotifications", new[] {
                With(new Notification(), "title", "notification_daily_title", "text", "notification_daily_text", "minutes", 1, "channelId", "daily") });
            With(BaseScene.Add<UnityRemoteSettingsAPI>(services), "longKeys", remoteLongKeys);
        }

        /// <summary>
        /// The ads the game scenes share, under Services: AdsContainer (StaticType.AdsManager)
        /// rotating IronSource (Order 0, 2 ads in a row), Unity Ads (1, 1) and Facebook (2, 1) on the
        /// placements "rewardedVideo" (rewarded) and "interstitial" (Facebook has none for it).
        /// </summary>
        public static void AddAds()
        {
            var services = BaseScene.Services;
            With(BaseScene.Add<AdsIronSource>(services), "androidKey", "services-android", "iOSKey", "services-ios", "videoPlacements", new List<string> { "rewardedVideo" });
            With(BaseScene.Add<AdsManager>(services), "androidId", "services-android", "iOSId", "services-ios");
            With(BaseScene.Add<AdsFacebook>(services), "placementsList", new[] {
                With(new AdsFacebookPlacement("rewardedVideo"), "type", AdType.Video),
                With(new AdsFacebookPlacement("interstitial"), "type", AdType.Interstitial, "available", false) });
            With(BaseScene.Add<AdsContainer>(services), "advertisements", new List<AdsMediationSettings> {
                With(new AdsMediationSettings(), "type", StaticType.AdsFacebook, "order", 2, "max", 1),
                With(new AdsMediationSettings(), "type", StaticType.AdsUnity, "order", 1, "max", 1),
                With(new AdsMediationSettings(), "type", StaticType.AdsIronSource, "order", 0, "max", 2) });
        }

        /// <summary>
        /// Sets field, value, field, value... as the inspector would.
        /// </summary>
        private static T With<T>(T target, params object[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2) BaseScene.Set(target, (string)fields[i], fields[i + 1]);
            return target;
        }
    }
}
