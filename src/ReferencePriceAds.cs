using System;

namespace CyreLor
{
    /// <summary>
    /// A price paid by watching an ad of PlacementId through StaticType.AdsManager; the callback
    /// gets whether it was watched.
    /// </summary>
    public class ReferencePriceAds : Reference
    {
        #region Properties
        public string PlacementId { get; set; }
        private IADS Ads => StaticType.AdsManager.Instance<IADS>();
        #endregion

        #region API
        public bool Pay(IPayer payer, Action<bool> callback = null, long count = 1)
        {
            var result = Check(payer, count);
            if (result) Ads.ShowAds(PlacementId, callback);
            else callback?.Invoke(false);
            return result;
        }

        public bool Check(IPayer payer, long count = 1)
        {
            return Ads.AdAvailable(PlacementId);
        }
        #endregion
    }
}
