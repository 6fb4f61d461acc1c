// Stand-in for the IronSource mediation SDK: the agent the IronSource provider initializes, loads and
// shows ads on, and the events it raises. Once initialized a rewarded video is always available; an
// interstitial must be loaded and is used up by its show. A shown ad opens at once and closes on a later
// frame; a rewarded one watched to its end grants its reward before it closes, one closed early does not.
// A show with nothing available raises the show-failed event.
using System;
using UnityEngine;

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();
    public string AppKey { get; private set; }
    private bool interstitialLoaded;

    public void Init(string appKey)
    {
        AppKey = appKey;
        IronSourceEvents.RewardedVideoAvailabilityChangedEvent?.Invoke(true);
    }
    public bool IsRewardedVideoAvailable() => AppKey != null;
    public void LoadInterstitial()
    {
        interstitialLoaded = AppKey != null;
        if (interstitialLoaded) IronSourceEvents.InterstitialAdReadyEvent?.Invoke();
        else IronSourceEvents.InterstitialAdLoadFailedEvent?.Invoke("not initialized");
    }
    public void ShowInterstitial(string placement)
    {
        Debug.LogFormat("IronSource: interstitial '{0}' {1}", placement, interstitialLoaded ? "shown" : "not ready");
        if (!interstitialLoaded) { IronSourceEvents.InterstitialAdShowFailedEvent?.Invoke("not ready"); return; }
        interstitialLoaded = false;
        IronSourceEvents.InterstitialAdOpenedEvent?.Invoke();
        IronSourceEvents.InterstitialAdShowSucceededEvent?.Invoke();
        AdScreen.Show(watched =>
        {
            Debug.LogFormat("IronSource: interstitial '{0}' {1}", placement, watched ? "watched" : "closed early");
            IronSourceEvents.InterstitialAdClosedEvent?.Invoke();
        });
    }
    public void ShowRewardedVideo(string placement)
    {
        Debug.LogFormat("IronSource: rewarded video '{0}' {1}", placement, IsRewardedVideoAvailable() ? "shown" : "not available");
        if (!IsRewardedVideoAvailable()) { IronSourceEvents.RewardedVideoAdShowFailedEvent?.Invoke("not available"); return; }
        IronSourceEvents.RewardedVideoAdOpenedEvent?.Invoke();
        IronSourceEvents.RewardedVideoAdStartedEvent?.Invoke();
        AdScreen.Show(watched =>
        {
            Debug.LogFormat("IronSource: rewarded video '{0}' {1}", placement, watched ? "watched" : "closed early");
            if (watched)
            {
                IronSourceEvents.RewardedVideoAdEndedEvent?.Invoke();
                IronSourceEvents.RewardedVideoAdRewardedEvent?.Invoke(placement);
            }
            IronSourceEvents.RewardedVideoAdClosedEvent?.Invoke();
        });
    }
}

public static class IronSourceEvents
{
    public static Action InterstitialAdReadyEvent, InterstitialAdOpenedEvent, InterstitialAdShowSucceededEvent, InterstitialAdClickedEvent, InterstitialAdClosedEvent;
    public static Action<string> InterstitialAdLoadFailedEvent, InterstitialAdShowFailedEvent;
    public static Action RewardedVideoAdOpenedEvent, RewardedVideoAdStartedEvent, RewardedVideoAdEndedEvent, RewardedVideoAdClosedEvent;
    public static Action<bool> RewardedVideoAvailabilityChangedEvent;
    public static Action<string> RewardedVideoAdRewardedEvent, RewardedVideoAdShowFailedEvent;
}
