namespace CyreLor
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// The IronSource provider: initializes the network with the platform's app key and keeps a
    /// rewarded (placements listed in videoPlacements) or interstitial logic per placement. Each show
    /// makes a new logic, as a logic calls its callback once.
    /// </summary>
    public abstract class AdsBase : StaticBehaviour, IADS
    {
        #region Fields
        [SerializeField] private string androidKey = "";
        [SerializeField] private string iOSKey = "";
        [SerializeField] private List<string> videoPlacements = new List<string>();

        private readonly Dictionary<string, AdsLogicBase> logics = new Dictionary<string, AdsLogicBase>();
        #endregion

        #region API
        public virtual void Init()
        {
            IronSource.Agent.Init(Application.platform == RuntimePlatform.IPhonePlayer ? iOSKey : androidKey);
        }
        public bool AdAvailable(string placementId)
        {
            AdsLogicBase logic;
            return (logics.TryGetValue(placementId, out logic) ? logic : Create(placementId, null)).Ready;
        }
        public void ShowAds(string placementId, Action<bool> action = null)
        {
            Create(placementId, action).Show();
        }
        #endregion

        #region Auxilary
        private AdsLogicBase Create(string placementId, Action<bool> action)
        {
            AdsLogicBase logic = videoPlacements.Contains(placementId)
                ? new AdsLogicIronSourceRewarded(placementId, placementId, action)
                : new AdsLogicIronSourceInterstial(placementId, placementId, action);
            logic.Load();
            return logics[placementId] = logic;
        }
        #endregion
    }
}
