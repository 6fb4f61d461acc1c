/*
 * Holds one Audience Network ad slot and its state. Load creates a fresh ad for the platform's
 * placement id and wires its callbacks. OnLoaded sets Ready, and OnClosed clears Ready and reports
 * the watched result with this placement's id. Show sends both ad types through Play, which loads
 * first when needed and reports false when nothing can be shown.
 */
namespace CyreLor
{
    using System;
    using UnityEngine;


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
        /// <summary>
        /// When false, Load returns at once, so Ready stays false and Play reports false.
        /// </summary>
        [SerializeField] private bool available = true;
        [SerializeField] private AdType type;
        private AudienceNetwork.Ad ad;
        #endregion

        #region API
        public AdsFacebookPlacement()
        {

        }
        public AdsFacebookPlacement(string placementId)
        {
            this.placementId = placementId;
        }
        public void Load(GameObject gameObject)
        {
            if (!available)
            {
                return;
            }
            // On iPhone the iOS id is used, and on every other platform the other id. The second
            // argument marks the ad as video only for AdType.Video.
            ad = new AudienceNetwork.Ad(Application.platform == RuntimePlatform.IPhonePlayer ? facebookPlacementIOsId : facebookPlacementId, type == AdType.Video);
            ad.Register(gameObject);
            ad.OnLoaded = () => Ready = true;
            ad.OnClosed = watched =>
            {
                // The ad is cleared so the next Play requests a new one.
                Ready = false;
                OnAdsComplete?.Invoke(placementId, watched);
            };
            ad.Load();
        }
        #endregion

        #region Auxilary
        public void Show(GameObject gameObject)
        {
            if (type == AdType.Video)
            {
                // Both branches end in Play, so the type only affects how the ad was created in
                // Load.
                ShowRewarded(gameObject);
            }
            else
            {
                ShowInterstial(gameObject);
            }
        }
        public void ShowInterstial(GameObject gameObject)
        {
            Play(gameObject);
        }
        public void ShowRewarded(GameObject gameObject)
        {
            Play(gameObject);
        }
        /// <summary>
        /// Loads first when no ad is loaded; a placement with no ad reports false.
        /// </summary>
        private void Play(GameObject gameObject)
        {
            if (!Ready)
            {
                Load(gameObject);
            }
            if (!Ready || !ad.Show())
            {
                OnAdsComplete?.Invoke(placementId, false);
            }
        }

        #endregion
    }
}
