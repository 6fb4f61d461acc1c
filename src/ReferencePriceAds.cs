using System;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A price paid by watching an ad of PlacementId through StaticType.AdsManager; the callback
    /// gets whether it was watched.
    /// </summary>
    public class ReferencePriceAds : Reference, IPrice
    {
        #region Properties
        public string PlacementId { get; set; }
        public string ResourceId { get; set; }
        public string Icon { get; set; }
        public string TextLeft { get; set; }
        public string TextRight { get; set; }
        public Color Color { get; set; }
        private IADS Ads => StaticType.AdsManager.Instance<IADS>();
        #endregion

        #region IPrice
        public string GetIcon(string type, string quality = "")
        {
            return Icon;
        }

        public bool Pay(IPayer payer, Action<bool> callback = null, long count = 1)
        {
            var result = Check(payer, count);
            if (result) Do(payer, callback, count);
            else callback?.Invoke(false);
            return result;
        }

        public void Do(IPayer payer, Action<bool> callback = null, long count = 1)
        {
            Ads.ShowAds(PlacementId, callback);
        }

        public bool Check(IPayer payer, long count = 1)
        {
            return Ads.AdAvailable(PlacementId);
        }

        public string GetAmountString(IPayer payer)
        {
            return GetAmount(payer).ToString();
        }

        /// <summary>
        /// One ad per unit.
        /// </summary>
        public double GetAmount(IPayer payer, long count = 1)
        {
            return count;
        }

        public long GetMaximumCount(IPayer payer)
        {
            return Check(payer) ? 1 : 0;
        }
        #endregion
    }
}
