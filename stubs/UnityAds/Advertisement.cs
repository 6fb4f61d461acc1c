// Stand-in for the Unity Ads SDK: initialized with the game id, it has an ad for every placement; a shown
// ad reports on a later frame, when it closes, Finished or (closed before its end) Skipped. Before
// initialization nothing is ready and a show fails at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Finished, Skipped }

    public static class Advertisement
    {
        public static string GameId { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            GameId = gameId;
        }
        public static bool IsReady(string placementId) => GameId != null;
        public static void Show(string placementId, Action<ShowResult> resultCallback)
        {
            Debug.LogFormat("UnityAds: ad '{0}' {1}", placementId, IsReady(placementId) ? "shown" : "not ready");
            if (!IsReady(placementId)) { resultCallback?.Invoke(ShowResult.Failed); return; }
            AdScreen.Show(watched =>
            {
                Debug.LogFormat("UnityAds: ad '{0}' {1}", placementId, watched ? "watched" : "closed early");
                resultCallback?.Invoke(watched ? ShowResult.Finished : ShowResult.Skipped);
            });
        }
    }
}
