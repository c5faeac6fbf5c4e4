// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), a plain stand-in of an ad service:
// no video is shown; once initialized it reports a finished video, and a test may make it report
// Skipped or Failed, or have no video ready.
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
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static bool videoReady = true;
        public static ShowResult viewerResult = ShowResult.Finished;

        public static void Initialize(string gameId) => isInitialized = true;

        public static bool IsReady(string placementId) => isInitialized && videoReady;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions?.resultCallback?.Invoke(IsReady(placementId) ? viewerResult : ShowResult.Failed);
        }
    }
}
