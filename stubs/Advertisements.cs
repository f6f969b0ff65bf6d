// Stand-in for the Unity Ads SDK: no network; Show writes a line.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished, Skipped, Failed }

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;

		public static void Initialize(string gameId) { isInitialized = true; }

		public static bool IsReady() { return isInitialized; }

		public static void Show() { Debug.Log("Unity Ads: video ad shown"); }
	}
}
