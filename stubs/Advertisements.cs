// Stand-in of the Unity Ads service: an ad is ready unless a test says otherwise, and a shown ad reports its result
// at once (Finished, unless a test asked for another result for the next one).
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

	public class Advertisement
	{
		/// <summary>Test and start setting (--no-ads): whether ads are ready.</summary>
		internal static bool ready = true;

		/// <summary>Test setting: the result the next shown ad reports.</summary>
		internal static ShowResult nextResult = ShowResult.Finished;

		public static bool IsReady() { return ready; }
		public static bool IsReady(string placementId) { return ready; }

		public static void Show() { Show(null, null); }

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = nextResult;
			nextResult = ShowResult.Finished;
			Debug.Log("Unity ad shown" + (placementId == null ? string.Empty : " (" + placementId + ")") + ": " + result);
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
