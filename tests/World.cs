using AdNetwork;
using OBTAVEL;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// ManagerGoogle is static and the tests share one process, so each test starts from here.
/// </summary>
static class World
{
	internal static AdNetworkStandIn Start()
	{
		Application.isEditor = false;
		Application.isMobilePlatform = true;
		OBTAVELSettings.settings = new OBTAVELSettings();
		Frames(4);
		// Turning ads off hides the banners that an earlier test left on screen.
		ManagerGoogle.SetAdsEnabled(false);
		ManagerGoogle.SetAdsEnabled(true);
		var network = new AdNetworkStandIn();
		AdsInterop.InitialiseAds(true);
		// Offers that other tests registered then find the interstitial delay unmet.
		ManagerGoogle.ResetLastInterstitialTime();
		if (ManagerGoogle.small_banner_lifecycle == null)
		{
			new SmallBannerAdLifecycle();
			new NativeBannerAdLifecycle();
		}
		return network;
	}

	internal static void Frames(int count)
	{
		for (var frame = 0; frame < count; frame++)
			EngineLoop.Frame(0.5f);
	}
}
