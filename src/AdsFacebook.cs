/*
 * Serves Facebook Audience Network ads through per-id placement objects. Placements is built
 * lazily from placementsList, and ids not found there are created on demand. Init preloads every
 * listed placement. ShowAds routes a placement's completion to this component's OnAdsComplete and
 * to the caller's action.
 */
namespace CyreLor
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;


    #region Script
    public class AdsFacebook : StaticBehaviour, IADS
    {
        #region Properties
        public override StaticType StaticType => StaticType.AdsFacebook;
        /// <summary>
        /// Receives the placement id and result for the completion of any placement shown through
        /// this component.
        /// </summary>
        public Action<string, bool> OnAdsComplete { get; set; }

        private Dictionary<string, AdsFacebookPlacement> Placements
        {
            get
            {
                // Built once on first access. If placementsList repeats an id, the later entry
                // wins.
                if(placements == null)
                {
                    placements = new Dictionary<string, AdsFacebookPlacement>();
                    foreach(var p in placementsList)
                    {
                        placements[p.PlacementId] = p;
                    }
                }
                return placements;
            }
        }
        #endregion

        #region Fields
        [SerializeField] private bool debug;

        [SerializeField] private AdsFacebookPlacement[] placementsList;
        private Dictionary<string, AdsFacebookPlacement> placements;
        #endregion

        #region APi
        protected override void Awake()
        {
            base.Awake();
        }
        public void Init()
        {
            foreach (var placement in placementsList)
            {
                placement.Load(gameObject);
            }
        }
        /// <summary>
        /// A placement with no ad loaded asks the network for one first.
        /// </summary>
        public bool AdAvailable(string placementId)
        {
            var placement = GetPlacement(placementId);
            if (!placement.Ready)
            {
                placement.Load(gameObject);
            }
            // Ready only turns true from the ad's OnLoaded callback, so this returns whatever
            // Ready holds right after the load request.
            return placement.Ready;
        }

        #endregion


        #region Auxilary
        private AdsFacebookPlacement GetPlacement(string placementId)
        {
            AdsFacebookPlacement placement = null;
            if (!Placements.TryGetValue(placementId, out placement))
            {
                // An id not found in placementsList gets a placement with empty Facebook ids, and
                // it is cached for later calls.
                placement = new AdsFacebookPlacement(placementId);
                Placements[placementId] = placement;
            }
            return placement;
        }
        public void ShowAds(string placementId, Action<bool> action = null)
        {
            var placement = GetPlacement(placementId);

            Debug.LogWarning("Ads Facebook: SHOW");
            // Replaces any earlier handler on this placement, so only the most recent caller's
            // action is told of the result.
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

            // In the editor nothing is shown, so neither handler fires.
            if (!Application.isEditor)
            {
                placement.Show(gameObject);
            }

        }

        #endregion
    }
    #endregion
}
