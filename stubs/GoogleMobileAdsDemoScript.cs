// Stand-in for the AdMob plugin's demo script: no network; a request makes its ad, and Show writes a line.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public class BannerView
	{
		public bool shown;

		/// <summary>
		/// Only a flag and a log line here; the plugin's BannerView shows or hides a real banner.
		/// </summary>
		public void Show()
		{
			shown = true;
			Debug.Log("AdMob: banner shown");
		}

		public void Hide()
		{
			shown = false;
			Debug.Log("AdMob: banner hidden");
		}
	}

	public class InterstitialAd { }

	public BannerView bannerView;
	public InterstitialAd interstitial;
	public bool rewardBasedVideoRequested;

	public void RequestBanner() { bannerView = new BannerView(); }

	public void RequestInterstitial() { interstitial = new InterstitialAd(); }

	public void RequestRewardBasedVideo() { rewardBasedVideoRequested = true; }

	public void ShowInterstitial()
	{
		if (interstitial != null)
			Debug.Log("AdMob: interstitial shown");
	}

	public override string ToString()
	{
		return "AdMob banner " + (bannerView == null ? "none" : bannerView.shown ? "shown" : "hidden")
			+ ", interstitial " + (interstitial == null ? "none" : "loaded") + ", rewarded video " + (rewardBasedVideoRequested ? "requested" : "none");
	}
}
