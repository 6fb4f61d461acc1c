/*
 * Unity Ads provider. Init starts the SDK with the game id for the current platform. AdAvailable
 * asks the SDK directly, and ShowAds reuses one cached AdsPlacement per id. The result goes both
 * to the component-wide OnAdsComplete and to the caller's action.
 */
namespace CyreLor
{
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
    public class AdsManager : StaticBehaviour, IADS
    {
        #region Properties


        public override StaticType StaticType => StaticType.AdsUnity;

        public Action<string, bool> OnAdsComplete { get; set; }

        /// <summary>
        /// Starts empty and fills only as ShowAds meets new ids.
        /// </summary>
        private Dictionary<string, AdsPlacement> Placements
        {
            get
            {
                if (placements == null)
                {
                    placements = new Dictionary<string, AdsPlacement>();
                }
                return placements;
            }
        }
        #endregion

        #region Fields
        [SerializeField] private string iOSId = "";
        [SerializeField] private string androidId = "";
        [SerializeField] private bool debug;

        private Dictionary<string, AdsPlacement> placements;
        #endregion

        #region API
        public void Init()
        {
            // The iOS id is used on iPhone and the Android id on every other platform. The debug
            // flag is passed as the SDK's test-mode argument.
            Advertisement.Initialize(Application.platform == RuntimePlatform.IPhonePlayer ? iOSId : androidId, debug);
        }
        public bool AdAvailable(string placementId)
        {
            return Advertisement.IsReady(placementId);
        }
        public void ShowAds(string placementId, Action<bool> action = null)
        {
            AdsPlacement placement = null;
            if (!Placements.TryGetValue(placementId, out placement))
            {
                placement = new AdsPlacement(placementId);
                Placements[placementId] = placement;
            }

            // Overwrites the previous handler, so with two shows of one id in flight only the
            // later action receives a result.
            placement.OnAdsComplete = (placeId, result) =>
            {
                if (OnAdsComplete != null)
                {
                    OnAdsComplete(placeId, result);
                }
                if (action != null)
                {
                    action(result);
                }
            };

            placement.Show();
        }
        #endregion
    }
}
