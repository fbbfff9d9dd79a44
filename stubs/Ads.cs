// Stand-ins for the AdMob, Chartboost and AdColony SDKs: ads are ready at once, and showing one logs it.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView { }

	public class InterstitialAd
	{
		bool loaded;

		/// <summary>
		/// The ad unit id is ignored here, while the AdMob SDK uses it to choose which ad unit to
		/// request.
		/// </summary>
		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) => loaded = true;

		public void Show()
		{
			if (loaded)
				UnityEngine.Debug.Log("AdMob interstitial shown");
			loaded = false;
		}
	}
}

namespace GoogleMobileAds.Common
{
	class Unused { }
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		// HOST
		public static bool cached;

		public static void cacheInterstitial(CBLocation location) => cached = true;
		public static bool hasInterstitial(CBLocation location) => cached;

		public static void showInterstitial(CBLocation location)
		{
			if (cached)
				UnityEngine.Debug.Log("Chartboost interstitial shown");
		}
	}
}

public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	static string[] zones = { };

	public static void Configure(string appVersion, string appID, string[] zoneIDs) => zones = zoneIDs;

	public static void ShowVideoAd(string zoneID)
	{
		if (Array.IndexOf(zones, zoneID) < 0)
			return;
		UnityEngine.Debug.Log("AdColony video played: " + zoneID);
		OnVideoFinished?.Invoke(true);
	}
}
