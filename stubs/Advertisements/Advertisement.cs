// Stand-in for the Unity Ads service: no ad is fetched or shown. It is ready once initialized, and
// Show answers the callback at once with showResult. A test may set isReady and showResult to
// reach the other paths.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isReady;
        public static ShowResult showResult = ShowResult.Finished;

        public static void Initialize(string gameId)
        {
            Debug.Log("Advertisement.Initialize " + gameId);
            isReady = true;
        }

        public static bool IsReady()
        {
            return isReady;
        }

        public static bool IsReady(string placementId)
        {
            return isReady;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement.Show " + placementId + ": " + showResult);
            if (options.resultCallback != null)
                options.resultCallback(showResult);
        }
    }
}
