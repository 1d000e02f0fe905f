// Stand-in for the Google Mobile Ads plug-in and the Unity Ads helper, not the ad services:
// no ad is asked for or shown; each call writes one line to the player's log.
using UnityEngine;

namespace GoogleMobileAds.Api {
}

// The real one lives in the first scene and keeps itself; here it exists from the start.
public class AdmobScript {
	public static AdmobScript instance = new AdmobScript();

	public static void Hidee () {
		Debug.Log("ad: banner hidden");
	}

	public static void BannerTC () {
		Debug.Log("ad: banner top centre");
	}

	public static void BannerBL () {
		Debug.Log("ad: banner bottom left");
	}

	public void showInterstitial () {
		Debug.Log("ad: interstitial");
	}
}

public static class UnityAdsHelper {
	public static void ShowAd () {
		Debug.Log("ad: video");
	}
}
