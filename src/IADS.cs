namespace CyreLor
{
    using System;

    /// <summary>
    /// An ads service: a network provider or the container rotating them.
    /// </summary>
    public interface IADS : IStatic
    {
        void Init();
        bool AdAvailable(string placementId);
        /// <summary>
        /// action gets whether the ad was watched.
        /// </summary>
        void ShowAds(string placementId, Action<bool> action = null);
    }
}
