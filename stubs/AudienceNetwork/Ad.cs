// Stand-in for the Facebook Audience Network SDK: an interstitial or rewarded video ad for a network
// placement id, registered to a game object. Loading always fills; a loaded ad shows once and closes on a
// later frame, telling whether it was watched to its end; showing an ad that is not loaded fails.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class Ad
    {
        public string PlacementId { get; }
        public bool Rewarded { get; }
        public bool IsLoaded { get; private set; }
        public Action OnLoaded;
        public Action<bool> OnClosed;

        public Ad(string placementId, bool rewarded)
        {
            PlacementId = placementId;
            Rewarded = rewarded;
        }
        public void Register(GameObject owner) { }
        public void Load()
        {
            IsLoaded = true;
            OnLoaded?.Invoke();
        }
        public bool Show()
        {
            Debug.LogFormat("AudienceNetwork: {0} '{1}' {2}", Rewarded ? "rewarded video" : "interstitial", PlacementId, IsLoaded ? "shown" : "not loaded");
            if (!IsLoaded) return false;
            IsLoaded = false;
            AdScreen.Show(watched =>
            {
                Debug.LogFormat("AudienceNetwork: {0} '{1}' {2}", Rewarded ? "rewarded video" : "interstitial", PlacementId, watched ? "watched" : "closed early");
                OnClosed?.Invoke(watched);
            });
            return true;
        }
    }
}
