// Stand-in for the Chartboost ads SDK: prints what it would show. A rewarded video completes when
// shown; with the environment variable CHARTBOOST_NO_FILL set there is no ad to show.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
		public static readonly CBLocation GameOver = new CBLocation("Game Over");
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		static bool Filled
		{
			get { return Environment.GetEnvironmentVariable("CHARTBOOST_NO_FILL") == null; }
		}

		public static bool hasMoreApps(CBLocation location)
		{
			return Filled;
		}

		public static void showMoreApps(CBLocation location)
		{
			Console.WriteLine("ad: more apps page (" + location + ")");
		}

		public static void showInterstitial(CBLocation location)
		{
			Console.WriteLine("ad: interstitial (" + location + ")");
		}

		/// <summary>
		/// Here the location is ignored and the answer comes from the environment alone, whereas
		/// the real SDK reports whether an ad is cached for that location.
		/// </summary>
		public static bool hasRewardedVideo(CBLocation location)
		{
			return Filled;
		}

		public static void showRewardedVideo(CBLocation location)
		{
			Console.WriteLine("ad: rewarded video (" + location + ") watched to the end");
			didCompleteRewardedVideo?.Invoke(location, 1);
		}

		public static void showBanner(CBLocation location)
		{
			Console.WriteLine("ad: banner shown (" + location + ")");
		}

		public static void hideBanner()
		{
			Console.WriteLine("ad: banner hidden");
		}
	}
}
