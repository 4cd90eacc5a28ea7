// Stand-in for the Unity Ads service: there is no ad to play, so a shown ad ends at once and its
// callback gets Finished, unless a test has chosen another result for the next ad or that none
// is ready.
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
        static bool initialized;
        static ShowResult nextResult = ShowResult.Finished;

        public static void Initialize(string appId, bool testMode) => initialized = true;

        public static bool isReady() => initialized;

        public static bool isReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            showOptions?.resultCallback?.Invoke(result);
        }

        // For a test only: the result of the next ad shown.
        public static void SetNextResult(ShowResult result) => nextResult = result;

        // For a test only: whether an ad is ready to show, until the next Initialize.
        public static void SetReady(bool ready) => initialized = ready;

        internal static void Reset()
        {
            initialized = false;
            nextResult = ShowResult.Finished;
        }
    }
}
