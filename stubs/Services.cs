// Stand-ins for the ad, share and analytics services: each prints what it would have shown or sent.
using System;
using System.Linq;
using UnityEngine;

public class AdsManager
{
	static AdsManager shared = new AdsManager();
	public static AdsManager SharedObject() => shared;
	public void ShowBanner() => Console.WriteLine("ad: banner");
	public void ShowAdmobInterstitial() => Console.WriteLine("ad: interstitial");
}

public static class SocialNetworks
{
	public static void ShareURL(string text, string url) => Console.WriteLine($"share: {text} {url}");
}

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance => FindObjectsOfType<GoogleAnalytics>().FirstOrDefault();
	public void LogScreen(string screen) => Console.WriteLine("analytics: " + screen);
}
