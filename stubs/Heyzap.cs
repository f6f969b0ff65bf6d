// Stand-in for the Heyzap SDK: no network; a test ad is always there unless a test clears it,
// and it is watched to the end unless a test says it is closed early.
using UnityEngine;

namespace Heyzap
{
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		public static bool available = true, watchedToTheEnd = true;
		static AdDisplayListener listener;

		public static bool IsAvailable() { return available; }

		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

		public static void Show()
		{
			Debug.Log("Heyzap: incentivized video ad shown");
			if (listener != null)
				listener(watchedToTheEnd ? "incentivized_result_complete" : "incentivized_result_incomplete", "default");
		}
	}
}
