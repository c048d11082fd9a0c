// Stand-in for the Unity Ads package (namespace UnityEngine.Advertisements): an ad is always ready;
// Show shows nothing and reports the ad as watched (Finished) on the next frame.
using System;
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static bool IsReady(string placementId) => true;
        public static void Show(string placementId, ShowOptions options)
        {
            AdShowResultReporter reporter = new GameObject("Ad " + placementId).AddComponent<AdShowResultReporter>();
            reporter.callback = options.resultCallback;
            reporter.shownInFrame = Time.frameCount;
        }
    }

    // Calls back once, in the first frame after the ad was shown, and then removes itself.
    class AdShowResultReporter : MonoBehaviour
    {
        internal Action<ShowResult> callback;
        internal int shownInFrame;

        void Update()
        {
            if (Time.frameCount <= shownInFrame) return;
            Destroy(gameObject);
            Action<ShowResult> reportTo = callback;
            callback = null;
            if (reportTo != null) reportTo(ShowResult.Finished);
        }
    }
}
