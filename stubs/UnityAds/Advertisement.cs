// Stand-in for the Unity Ads SDK: initialized with the game id, it has an ad for every placement and a
// shown ad plays to its end; before initialization nothing is ready and a show fails.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Finished }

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
            var result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            Debug.LogFormat("UnityAds: show '{0}' {1}", placementId, result);
            resultCallback?.Invoke(result);
        }
    }
}
