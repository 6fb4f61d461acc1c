/*
 * Rewarded video logic on IronSource. The constructor attaches handlers to the static
 * IronSourceEvents, so every instance sees every rewarded event. Ready is polled in Load and then
 * updated by availability-change events. Whichever of the rewarded or closed events arrives first
 * decides the reported result, because each clears the callback. Show passes the stored placement
 * id to the agent.
 */
namespace CyreLor
{
using System;
using UnityEngine;

    public class AdsLogicIronSourceRewarded : AdsLogicIronSource
    {
        #region Constructor
        /// <summary>
        /// The base stores both ids and the callback.
        /// </summary>
        public AdsLogicIronSourceRewarded(string placementId, string platformId, Action<bool> callback) : base(placementId, platformId, callback)
        {
            Subscribe();
        }
        #endregion

        #region Propeties

        public override bool Ready => base.Ready;

        #endregion

        #region API
        public override void Load(params object[] parameters)
        {
            base.Load(parameters);
            // The current availability is polled rather than a load being requested, and Ready is
            // kept up to date by RewardedVideoAvailabilityChangedEvent.
            Ready = IronSource.Agent.IsRewardedVideoAvailable();
        }
        public override void Show(params object[] parameters)
        {
            base.Show(parameters);
            IronSource.Agent.ShowRewardedVideo(placementId);
        }
        #endregion

        #region Auxilary
        private void Subscribe()
        {
            IronSourceEvents.RewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
            IronSourceEvents.RewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
            IronSourceEvents.RewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
            IronSourceEvents.RewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
            IronSourceEvents.RewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
            IronSourceEvents.RewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        }
        private void UnSubscribe()
        {
        }

        #region IRewardedVideoAdListener

        void RewardedVideoAdOpenedEvent()
        {
        }

        /// <summary>
        /// The reward reports true. The callback is then cleared, so it fires at most once per
        /// instance.
        /// </summary>
        void RewardedVideoAdRewardedEvent(string placement)
        {
            if (callback != null)
            {
                callback(true);
                callback = null;
            }
        }

        /// <summary>
        /// Closing a rewarded ad without its reward reports false.
        /// </summary>
        void RewardedVideoAdClosedEvent()
        {
            // If the rewarded event already ran, callback is null and this does nothing. If the
            // close arrives first, false is reported and a later reward is not passed on.
            if (callback != null)
            {
                callback(false);
                callback = null;
            }
        }

        void RewardedVideoAvailabilityChangedEvent(bool available)
        {
            Ready = available;
        }

        void RewardedVideoAdStartedEvent()
        {
        }

        void RewardedVideoAdEndedEvent()
        {
        }
        #endregion


        #endregion
    }
}
