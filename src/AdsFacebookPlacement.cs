namespace CyreLor
{
    using System;
    using UnityEngine;


    /// <summary>
    /// Serializable so placements can be configured in the inspector.
    /// </summary>
    [Serializable]
    public class AdsFacebookPlacement
    {
        #region Properties
        public Action<string, bool> OnAdsComplete { get; set; }

        public string PlacementId => placementId;

        public bool Ready { get; set; } = false;
        #endregion

        #region Fields
        [SerializeField] private string placementId;
        [SerializeField] private string facebookPlacementId = "";
        [SerializeField] private string facebookPlacementIOsId = "";
        [SerializeField] private bool available = true;
        [SerializeField] private AdType type;
        #endregion

        #region API
        /// <summary>
        /// Unity serialization uses this constructor for inspector-configured entries.
        /// </summary>
        public AdsFacebookPlacement()
        {

        }
        public AdsFacebookPlacement(string placementId)
        {
            this.placementId = placementId;
        }
        /// <summary>
        /// Returns early when the placement is disabled in the inspector.
        /// </summary>
        public void Load(GameObject gameObject)
        {
            if (!available)
            {
                return;
            }
        }
        #endregion

        #region Auxilary
        public void Show(GameObject gameObject)
        {
            // Video goes to the rewarded flow. Every other AdType goes to the interstitial flow.
            if (type == AdType.Video)
            {
                ShowRewarded(gameObject);
            }
            else
            {
                ShowInterstial(gameObject);
            }
        }
        public void ShowInterstial(GameObject gameObject)
        {
        }
        public void ShowRewarded(GameObject gameObject)
        {
        }

        #endregion
    }
}
