/*
 * One Unity Ads placement. It shows through the Advertisement API and reports completion with its
 * id.
 */
namespace CyreLor
{
    using System;
    using UnityEngine;
    using UnityEngine.Advertisements;

    [Serializable]
    public class AdsPlacement
    {
        public Action<string, bool> OnAdsComplete { get; set; }

        [SerializeField] private string placementId;

        public AdsPlacement()
        {

        }
        public AdsPlacement(string placementId)
        {
            this.placementId = placementId;
        }
        public void Show()
        {
            // Only ShowResult.Finished counts as success; skipped or failed shows report false.
            Advertisement.Show(placementId, result => OnAdsComplete?.Invoke(placementId, result == ShowResult.Finished));
        }
    }
}
