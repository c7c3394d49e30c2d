// Stand-in for the ads service: no ad is fetched or shown. An ad is ready and a shown ad reports
// Finished, unless the host (a test) sets it not ready or sets another result.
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
        internal static bool ready = true;
        internal static ShowResult result = ShowResult.Finished;

        internal static void Reset() { ready = true; result = ShowResult.Finished; }

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions options) =>
            options?.resultCallback?.Invoke(ready ? result : ShowResult.Failed);
    }
}
