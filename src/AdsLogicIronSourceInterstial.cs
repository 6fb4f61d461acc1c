/*
 * Interstitial logic on IronSource. The constructor attaches handlers to the static
 * IronSourceEvents, so every instance receives every interstitial event. The ready event sets
 * Ready. Closing reports true through the stored callback once and then requests the next
 * interstitial through Load. Show passes this instance's placement id to the agent.
 */
namespace CyreLor
{
using System;
using UnityEngine;

    public class AdsLogicIronSourceInterstial : AdsLogicIronSource
    {
        #region Constructor
        /// <summary>
        /// The base stores both ids and the callback.
        /// </summary>
        public AdsLogicIronSourceInterstial(string placementId, string platformId, Action<bool> callback) : base(placementId, platformId, callback)
        {
            Subscribe();
        }
        #endregion

        #region API
        #region Auxilary
        private void Subscribe()
        {
            IronSourceEvents.InterstitialAdReadyEvent += InterstitialAdReadyEvent;
            IronSourceEvents.InterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
            IronSourceEvents.InterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
            IronSourceEvents.InterstitialAdClickedEvent += InterstitialAdClickedEvent;
            IronSourceEvents.InterstitialAdClosedEvent += InterstitialAdClosedEvent;
        }
        private void UnSubscribe()
        {
        }
        #endregion

        public override bool Ready => base.Ready;

        /// <summary>
        /// Ready is not set here; it waits for InterstitialAdReadyEvent.
        /// </summary>
        public override void Load(params object[] parameters)
        {
            base.Load(parameters);
            IronSource.Agent.LoadInterstitial();
        }

        #region Callbacks
        void InterstitialAdShowSucceededEvent()
        {
        }

        void InterstitialAdClickedEvent()
        {
        }

        /// <summary>
        /// A close counts as success whether or not the ad was watched to the end. The callback is
        /// cleared, so later closes only reload.
        /// </summary>
        void InterstitialAdClosedEvent()
        {
            if (callback != null)
            {
                callback(true);
                callback = null;
            }
            // Requests the next interstitial straight away, so a new one can become ready for the
            // next Show.
            Load();
        }

        void InterstitialAdReadyEvent()
        {
            Ready = true;
        }

        void InterstitialAdOpenedEvent()
        {
        }
        #endregion

        public override void Show(params object[] parameters)
        {
            base.Show(parameters);
            IronSource.Agent.ShowInterstitial(placementId);
        }
        #endregion
    }
}
