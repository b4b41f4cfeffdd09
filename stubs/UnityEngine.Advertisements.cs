// Stand-in for Unity Ads (plain, no ad is shown): once initialised an ad is ready, and a shown
// rewarded video is reported as watched to the end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isSupported => true;
		public static bool isInitialized { get; private set; }
		public static void Initialize(string gameId, bool testMode) => isInitialized = true;
		public static bool IsReady(string placementId) => isInitialized;

		public static void Show(string placementId, ShowOptions options) {
			Debug.Log("Ad shown: " + placementId);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
