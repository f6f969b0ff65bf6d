// Stand-in for the Chartboost SDK: no network; the cache calls cache an ad and showing one uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		public static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) { interstitials.Add(location); }

		public static void cacheRewardedVideo(CBLocation location) { rewardedVideos.Add(location); }

		public static bool hasRewardedVideo(CBLocation location) { return rewardedVideos.Contains(location); }

		public static void showRewardedVideo(CBLocation location) { show(rewardedVideos, location, "rewarded video"); }

		public static void showInterstitial(CBLocation location) { show(interstitials, location, "interstitial"); }

		/// <summary>
		/// Only logs and drops the cached location; the Chartboost SDK puts the ad on screen.
		/// </summary>
		static void show(HashSet<CBLocation> cache, CBLocation location, string ad)
		{
			Debug.Log(cache.Remove(location) ? "Chartboost: " + ad + " shown at " + location : "Chartboost: no " + ad + " cached at " + location);
		}
	}
}
