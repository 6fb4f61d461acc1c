namespace CyreLor
{
    using System;
    using UnityEngine;

    /// <summary>
    /// One provider in AdsContainer's rotation: the provider's StaticType, its place (Order) and how
    /// many ads in a row it serves (Max; Current is what is left of it).
    /// </summary>
    [Serializable]
    public class AdsMediationSettings
    {
        #region Properties
        public Action OnChangeOrder { get; set; }
        public int Order { get => order; set { order = value; OnChangeOrder?.Invoke(); } }
        public int Max => max;
        public int Current { get; set; }
        private IADS Ads => type.Instance<IADS>();
        #endregion

        #region Fields
        [SerializeField] private StaticType type;
        [SerializeField] private int order;
        [SerializeField] private int max = 1;
        #endregion

        #region API
        public void Init()
        {
            Current = max;
            Ads.Init();
        }
        public bool AdAvailable(string placementId) => Ads.AdAvailable(placementId);
        public void ShowAds(string placementId, Action<bool> action) => Ads.ShowAds(placementId, action);
        #endregion
    }
}
