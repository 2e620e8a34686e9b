// Stand-in for Unity Ads (UnityEngine.Advertisements): a video is always ready, "plays" as one printed line
// and reports Finished to the result callback before Show returns.
// Test hooks: Advertisement.SetFailing(true) (not ready; Show reports Failed), Advertisement.SkipNextVideo().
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
		private static bool failing, skipNext;

		public static bool IsReady(string placementId) { return !failing; }

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = ShowResult.Failed;
			if (IsReady(placementId))
			{
				result = skipNext ? ShowResult.Skipped : ShowResult.Finished;
				skipNext = false;
				Debug.Log("[Unity Ads] video " + placementId + " played: " + result);
			}
			else Debug.Log("[Unity Ads] no video to show");
			if (options != null && options.resultCallback != null) SdkAnswer.Run(() => options.resultCallback(result));
		}

		// Test hooks.
		public static void SetFailing(bool fail) { failing = fail; }
		public static void SkipNextVideo() { skipNext = true; }
		internal static void ResetStandIn() { failing = skipNext = false; }
	}
}
