// Stand-in for the ad networks, written from the scripts' calls: each ad prints a line.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;
		public static bool IsReady() { return ready; }
		/// <summary>
		/// Show only prints a line here, where Unity Ads' Advertisement.Show plays an ad.
		/// </summary>
		public static void Show() { Console.WriteLine("Unity Ads interstitial"); }
	}
}

public class AdmobAds : MonoBehaviour
{
	public bool interstitialAvailable;
	public bool IsInterstitialAvailable() { return interstitialAvailable; }
	public void ShowInterstitial() { Console.WriteLine("AdMob interstitial"); }
	public void ShowBanner() { Console.WriteLine("AdMob banner"); }
}

namespace ChartboostSDK
{
	public record CBLocation(string name)
	{
		public static CBLocation locationFromName(string name) { return new CBLocation(name); }
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Console.WriteLine("Chartboost interstitial " + location.name); }
	}
}
