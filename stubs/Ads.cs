// Stand-in for the ad networks (Unity Ads, AdMob, Chartboost), written from the scripts' calls:
// nothing is shown, each ad prints a line; no ad is ready unless the host says so.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;
		public static bool IsReady() { return ready; }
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
	public class CBLocation
	{
		internal string name;
		public static CBLocation locationFromName(string name) { return new CBLocation { name = name }; }
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Console.WriteLine("Chartboost interstitial " + location.name); }
	}
}
