/*
 * Rotates ad display across a list of mediation settings, each allowed a number of shows before
 * the next one takes over. Initialisation waits for the ProfileLoaded message from the
 * ProfileCommon subscription made in Start. Init then sorts the list by Order and re-sorts
 * whenever any entry raises OnChangeOrder. ShowAds and AdAvailable share the index current, so a
 * call to AdAvailable can move the entry that the next ShowAds uses.
 */
namespace CyreLor
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;


    public class AdsContainer : StaticBehaviour, IADS
    {
        #region Properties
        public override StaticType StaticType => StaticType.AdsManager;
        #endregion
        #region Fields

        /// <summary>
        /// Kept sorted ascending by Order once Init has run. Every method that indexes it needs at
        /// least one entry.
        /// </summary>
        [SerializeField] private List<AdsMediationSettings> advertisements;

        /// <summary>
        /// Index into advertisements of the entry that serves the next show. It is wrapped back to
        /// 0 after passing the last index.
        /// </summary>
        private int current = 0;

        #endregion
        [SerializeField] private List<AdsMediationSettings> sorted;

        #region API
        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);
            if(message == Message.ProfileLoaded)
            {
                Init();
            }
        }
        #endregion

        #region Auxilary
        /// <summary>
        /// Sorts in place, smallest Order first. The current index is not adjusted, so after a
        /// re-sort it may point at a different entry.
        /// </summary>
        private void OnChangeOrder()
        {
            advertisements.Sort((AdsMediationSettings one, AdsMediationSettings two) =>
            {
                return one.Order.CompareTo(two.Order);
            });
        }
        private void Start()
        {
            this.AddSubscriber(StaticType.ProfileCommon);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.RemoveSubscriber(StaticType.ProfileCommon);
        }
        public void Init()
        {
            foreach(var ads in advertisements)
            {
                ads.Init();
                ads.OnChangeOrder += OnChangeOrder;
            }
            OnChangeOrder();
        }
        /// <summary>
        /// First skips entries whose show count Current is spent, refilling each one to Max as it
        /// passes. For example, with Current values [0, 2] and current at 0, entry 0 is reset to
        /// its Max and current moves to 1. It then moves on to an entry that reports AdAvailable.
        /// If a full lap finds nothing, an error is logged and the entry it stopped on is used
        /// anyway.
        /// </summary>
        public void ShowAds(string placementId, Action<bool> action = null)
        {
            int trier = current;
            while (advertisements[current].Current <= 0)
            {
                advertisements[current].Current = advertisements[current].Max;
                current += 1;
                if (current > advertisements.Count - 1)
                {
                    current = 0;
                }

                if (current == trier)
                {
                    Debug.LogErrorFormat("All ads counts is ZERO");
                    break;
                }
            }

            trier = current;
            while (!advertisements[current].AdAvailable(placementId))
            {
                current += 1;
                if (current > advertisements.Count - 1)
                {
                    current = 0;
                }

                if (current == trier)
                {
                    Debug.LogErrorFormat("All ads is not AVAILABLE");
                    break;
                }
            }

            if(current >  advertisements.Count - 1)
            {
                current = 0;
            }
            advertisements[current].ShowAds(placementId, action);

            // Each show uses up one count. For example, with Max 3 an entry serves three shows, is
            // refilled to 3, and hands over to the next index.
            advertisements[current].Current -= 1;
            if (advertisements[current].Current <= 0)
            {
                advertisements[current].Current = advertisements[current].Max;
                current += 1;
                if (current > advertisements.Count - 1)
                {
                    current = 0;
                }
            }
        }
        /// <summary>
        /// Leaves current on the first available entry, so it moves the ShowAds cursor as a side
        /// effect. On a full lap with no success, current is back at its start value and false is
        /// returned.
        /// </summary>
        public bool AdAvailable(string placementId)
        {
            int trier = current;
            while (!advertisements[current].AdAvailable(placementId))
            {
                current += 1;
                if (current > advertisements.Count - 1)
                {
                    current = 0;
                }

                if (current == trier)
                {
                    Debug.LogErrorFormat("All ads is not AVAILABLE");
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
