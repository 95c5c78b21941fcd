// Stand-ins for the ad SDKs: Unity Ads, and Prime31's AdMob and Chartboost plug-ins for Android.
// Nothing is fetched: an ad loads only while the device is online, and showing one prints a line.
// A shown ad covers the player, as on Android, and closes at once.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AdMobAndroidAd { phone320x50, tablet728x90 }

public enum AdMobAdPlacement { BottomCenter }

static class FullScreenAd
{
	/// <summary>
	/// The ad pauses the game, is seen (a printed line) and closes, and the game goes on.
	/// </summary>
	internal static void Show(string line)
	{
		Host.Pause(true);
		Console.WriteLine(line);
		Host.Pause(false);
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>
	/// Unity Ads loads its own ads: one is ready while the device is online.
	/// </summary>
	public static class Advertisement
	{
		static bool Online { get { return Application.internetReachability != NetworkReachability.NotReachable; } }

		public static bool IsReady() { return Online; }
		public static bool IsReady(string placementId) { return Online; }
		public static void Show() { FullScreenAd.Show("ad: Unity Ads video"); }
		public static void Show(string placementId) { FullScreenAd.Show("ad: Unity Ads " + placementId); }
	}
}

namespace Prime31
{
	public static class AdMobAndroid
	{
		static bool interstitial, rewarded;

		static bool Online { get { return Application.internetReachability != NetworkReachability.NotReachable; } }

		internal static void Forget() { interstitial = rewarded = false; }

		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { Console.WriteLine("banner: " + type + " at " + placement); }
		public static void hideBanner(bool shouldHide) { Console.WriteLine(shouldHide ? "banner: hidden" : "banner: shown"); }

		public static void requestInterstitial(string interstitialUnitId) { interstitial = interstitial || Online; }
		public static bool isInterstitialReady() { return interstitial; }

		public static void displayInterstitial()
		{
			if (interstitial)
				FullScreenAd.Show("ad: AdMob interstitial");
			interstitial = false;
		}

		public static void requestRewardBasedAd(string adUnitId) { rewarded = rewarded || Online; }
		public static bool isRewardBasedAdReady() { return rewarded; }

		public static void showRewardBasedAd()
		{
			if (rewarded)
				FullScreenAd.Show("ad: AdMob rewarded video");
			rewarded = false;
		}
	}

	public static class ChartboostAndroid
	{
		static HashSet<string> cached = new HashSet<string>();

		static bool Online { get { return Application.internetReachability != NetworkReachability.NotReachable; } }

		internal static void Forget() { cached.Clear(); }

		public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { Console.WriteLine("chartboost: init"); }

		public static void cacheInterstitial(string location) { if (Online) cached.Add("interstitial " + location); }
		public static bool hasCachedInterstitial(string location) { return cached.Contains("interstitial " + location); }
		public static void showInterstitial(string location) { Show("interstitial " + location); }

		public static void cacheRewardedVideo(string location) { if (Online) cached.Add("rewarded video " + location); }
		public static bool hasCachedRewardedVideo(string location) { return cached.Contains("rewarded video " + location); }
		public static void showRewardedVideo(string location) { Show("rewarded video " + location); }

		static void Show(string ad)
		{
			if (cached.Remove(ad))
				FullScreenAd.Show("ad: Chartboost " + ad);
		}
	}
}
