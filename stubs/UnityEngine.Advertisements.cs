// Stand-in for the Unity Ads service (not rebuilt): it initialises with any non-empty game id,
// is then ready, and logs each ad instead of showing it.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;

        // What the viewer does with an ad shown with options.
        public static ShowResult viewerResult = ShowResult.Finished;

        public static void Initialize(string gameId)
        {
            isInitialized = !string.IsNullOrEmpty(gameId);
            Debug.Log("Advertisement initialised with '" + gameId + "': " + isInitialized);
        }

        public static bool IsReady(string placementId = null)
        {
            return isInitialized;
        }

        public static void Show()
        {
            Debug.Log("Advertisement shows an ad");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = isInitialized ? viewerResult : ShowResult.Failed;
            Debug.Log("Advertisement shows " + placementId + ": " + result);
            options.resultCallback(result);
        }
    }
}
