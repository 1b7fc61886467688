using System;
using System.IO;
using AdNetwork;
using OBTAVEL;
using OBTAVEL.ADS;
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void AdsOffHidesBannersRefusesInterstitialsAndIsSaved()
	{
		var network = World.Start();
		ManagerGoogle.ShowSmallBanner();
		bool? raised = null;
		Action<bool> on_enabled = enabled => raised = enabled;
		ManagerGoogle.OnAdsEnabled += on_enabled;
		// Deleting the file first means the line read after one frame can only come from a save
		// made by this test.
		File.Delete("PlayerPrefs.txt");
#pragma warning disable CS0618
		// DisableAdmob and EnableAdmob are obsolete, so warning CS0618 is silenced around them.
		ManagerGoogle.DisableAdmob();
		Assert.False(ManagerGoogle.IsAdmobEnabled());
		Assert.False(raised);
		Assert.Empty(network.visible);
		Assert.False(ManagerGoogle.ShowInterstitial(false, true));
		World.Frames(1);
		Assert.Contains("AdmobDisabled=1", File.ReadAllLines("PlayerPrefs.txt"));

		ManagerGoogle.EnableAdmob();
#pragma warning restore CS0618
		Assert.True(ManagerGoogle.IsAdmobEnabled());
		Assert.True(raised);
		Assert.True(ManagerGoogle.ShowInterstitial(false, true));
		// Closing the shown interstitial clears AdsInterop.interstitial_shown and reloads one, so
		// no show is left open for later tests.
		network.CloseAd(true);
		ManagerGoogle.OnAdsEnabled -= on_enabled;
	}

	[Fact]
	public void InterstitialWaitsItsDelayFromTheLastRealCloseOnly()
	{
		var network = World.Start();
		var closes = 0;
		Action on_closed = () => closes++;
		ManagerGoogle.OnInterstitialClosed += on_closed;
		ManagerGoogle.SetInterDelayDone();
		Assert.True(ManagerGoogle.IsInterstitialReady());
		Assert.True(ManagerGoogle.ShowInterstitial(false));
		Assert.True(ManagerGoogle.IsDisplayedInterstitial());
		network.fill = false;
		network.CloseAd(true);
		Assert.False(ManagerGoogle.IsDisplayedInterstitial());
		Assert.False(ManagerGoogle.IsInterstitialReady());
		Assert.False(ManagerGoogle.IsInterDelayPassed());
		Assert.Equal(1, closes);

		// Refused by the delay, then forced past it into a no-fill.
		Assert.False(ManagerGoogle.ShowInterstitial(false));
		Assert.False(ManagerGoogle.ShowInterstitial(false, true));
		// Each refused show still ends in a close event, arriving within these frames: the 1 real
		// close plus 2 gives 3.
		World.Frames(2);
		Assert.Equal(3, closes);
		// The delay is read live from the shared settings; at 1 it counts as passed, since the two
		// later closes did not restart it.
		OBTAVELSettings.settings.ads_interstitial_delay = 1;
		Assert.True(ManagerGoogle.IsInterDelayPassed());
		ManagerGoogle.OnInterstitialClosed -= on_closed;
	}

	[Fact]
	public void RewardedRunsSuccessOrFailOncePerRequest()
	{
		var network = World.Start();
		var successes = 0;
		var fails = 0;
		Action success = () => successes++;
		Action fail = () => fails++;
		Assert.True(ManagerGoogle.TryShowRewardedVideoAd(success, fail));
		Assert.True(ManagerGoogle.TryShowRewardedVideoAd(success, fail));
		network.CloseAd(true);
		// CloseAd(true) raises RewardedCompleted before RewardedClosed, and that one completed
		// view pays each of the two requests once.
		World.Frames(2);
		Assert.Equal(2, successes);
		Assert.Equal(0, fails);

		OBTAVELSettings.settings.ads_rewarded_vidoe_delay = 60;
		// A 60 second delay refuses the show; its fail is expected on the second frame, not the
		// first.
		Assert.False(ManagerGoogle.TryShowRewardedVideoAd(success, fail));
		World.Frames(1);
		Assert.Equal(0, fails);
		World.Frames(1);
		Assert.Equal(1, fails);

		OBTAVELSettings.settings.ads_rewarded_vidoe_delay = 0;
		Assert.True(ManagerGoogle.TryShowRewardedVideoAd(success, fail));
		network.fill = false;
		// Closed unwatched, so no RewardedCompleted is raised and this request fails; the reload
		// is a no-fill, so the next request is refused.
		network.CloseAd(false);
		World.Frames(1);
		Assert.Equal(2, fails);
		Assert.False(ManagerGoogle.TryShowRewardedVideoAd(success, fail));
		World.Frames(4);
		Assert.Equal(3, fails);
		Assert.Equal(2, successes);
	}

	[Fact]
	public void RewardedElseInterstitialFallsBackToInterstitialThenFails()
	{
		var network = World.Start();
		network.fill = false;
		// Showing and closing the rewarded ad with fill off leaves none loaded, while the
		// interstitial loaded before stays.
		ManagerGoogle.ShowRewardedVideoAd();
		network.CloseAd(true);
		var successes = 0;
		var fails = 0;
		Assert.True(ManagerGoogle.ShowRewardedElseInterAd(() => successes++, () => fails++));
		Assert.True(ManagerGoogle.IsDisplayedInterstitial());
		Assert.Equal(0, successes);
		network.CloseAd(true);
		Assert.Equal(1, successes);

		// Both kinds are now empty, so the fail runs at once and the four frames show it runs only
		// once.
		Assert.False(ManagerGoogle.ShowRewardedElseInterAd(() => successes++, () => fails++));
		Assert.Equal(1, fails);
		World.Frames(4);
		Assert.Equal(1, fails);
		Assert.Equal(1, successes);
	}

	[Fact]
	public void ReadinessFollowsTheManagerElseTheLastStatusOfAnyNetwork()
	{
		var network = World.Start();
		network.fill = false;
		ManagerGoogle.ShowRewardedVideoAd();
		network.CloseAd(true);
		Assert.True(ManagerGoogle.IsBannerReady());
		Assert.True(ManagerGoogle.IsNativeReady());
		Assert.True(ManagerGoogle.IsInterstitialReady());
		Assert.False(ManagerGoogle.IsRewardedReady());

		// Without a manager, readiness follows the last status raised per type by any network;
		// OnAdEvent gets the net before the type.
		AdsInterop.manager = null;
		var nets = "";
		Action<string, AdType, bool> on_event = (net, type, available) => nets += net + " ";
		AdEventsListener.OnAdEvent += on_event;
		AdsInterop.StatusChanged(AdType.Rewarded, "other", true);
		AdsInterop.StatusChanged(AdType.Interstitial, "standin", false);
		Assert.True(ManagerGoogle.IsRewardedReady());
		Assert.False(ManagerGoogle.IsInterstitialReady());
		Assert.True(ManagerGoogle.IsBannerReady());
		Assert.Equal("other standin ", nets);
		AdEventsListener.OnAdEvent -= on_event;
	}

	[Fact]
	public void ConsentReachesTheNetworkAlsoWhenGivenBeforeItRegistered()
	{
		// AdsInterop keeps consent given while no manager is registered and passes it on in
		// InitialiseAds, before the network's own init.
		AdsInterop.manager = null;
		ManagerGoogle.SetConsent(true);
		var network = new AdNetworkStandIn();
		AdsInterop.InitialiseAds(true);
		Assert.True(network.consent);
		ManagerGoogle.SetConsent(false);
		Assert.False(network.consent);
	}

	[Fact]
	public void BannerSizeInPixelsIsZeroWhileHiddenAndElseFollowsTheScreen()
	{
		World.Start();
		Screen.dpi = 480;
		Screen.width = 720;
		Screen.height = 1280;
		ManagerGoogle.RefreshSmallBanner(AdPosition.Bottom, AdSize.Standard_banner_320x50);
		Assert.Equal(Vector2.zero, ManagerGoogle.GetBannerSizeInPX());
		ManagerGoogle.ShowSmallBanner();
		// On a device the scale is 480 dpi / 160 = 3, so 320x50 dp gives 960x150 pixels.
		Assert.Equal(new Vector2(960, 150), ManagerGoogle.GetBannerSizeInPX());
		Application.isEditor = true;
		// In the editor the shorter side sets the scale: 720 / 360 = 2, giving 640x100.
		Assert.Equal(new Vector2(640, 100), ManagerGoogle.GetBannerSizeInPX());
		ManagerGoogle.SetAdsEnabled(false);
		Assert.Equal(Vector2.zero, ManagerGoogle.GetBannerSizeInPX());
	}
}
