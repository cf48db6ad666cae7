// Stand-in for the ad network (rewarded video, banner and interstitial ads): no ad is fetched or
// shown; a rewarded video is ready and is watched to the end, and what is shown is printed.
using System;

namespace Services
{
	public static class Ads
	{
		public static bool rewardedVideoReady;
		/// <summary>A test's own setting: the player closes the video before its end.</summary>
		public static bool watchToEnd;
		public static bool bannerShown;
		public static int interstitialsShown;

		internal static void Reset()
		{
			rewardedVideoReady = watchToEnd = true;
			bannerShown = false;
			interstitialsShown = 0;
		}
		public static void ShowRewardedVideo(string zoneID, Action<bool> finished)
		{
			Console.WriteLine("Ads: rewarded video " + zoneID + (watchToEnd ? " watched to the end" : " closed before its end"));
			finished(watchToEnd);
		}
		public static void ShowBanner()
		{
			bannerShown = true;
		}
		public static void HideBanner()
		{
			bannerShown = false;
		}
		public static void ShowInterstitial(string placement)
		{
			interstitialsShown++;
			Console.WriteLine("Ads: interstitial " + placement);
		}
	}
}
