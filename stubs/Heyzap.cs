// Stand-in for the Heyzap SDK: no network; a test ad is always there unless a test clears it.
using UnityEngine;

namespace Heyzap
{
	public static class HZIncentivizedAd
	{
		public static bool available = true;

		public static bool IsAvailable() { return available; }

		public static void Show() { Debug.Log("Heyzap: incentivized video ad shown"); }
	}
}
