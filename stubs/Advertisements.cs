// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or shown. An ad is
// always ready, and a shown ad reports Finished, unless a test has set the result that it reports.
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
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            Console.WriteLine("Ad shown: " + placementId);
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
