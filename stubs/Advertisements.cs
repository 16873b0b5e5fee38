// Stand-in for the Unity Ads service, which is not rebuilt: it is ready once initialized, and a
// shown ad is reported to the callback as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId) => Show(placementId, null);

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad: " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
