/*
 * Checks how scene changes drive the ads: the banner lifecycles reset on each change once the fade
 * has run, ordered views hide the banners, and offers take turns to show an interstitial. Offers
 * added to SceneLoaderBase stay in its static list for every later test, so the last test makes
 * its own invalid when done.
 */
using System.Collections.Generic;
using OBTAVEL;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core;
using OBTAVEL.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests
{
	/// <summary>
	/// Lists InitScene, so leaving it shows no interstitial, and records the scene it showed on.
	/// </summary>
	class ExitOffer : InterstitialAdsBaseOffer
	{
		internal string shown_on;

		public override HashSet<string> ScenesList() { return new HashSet<string> { "InitScene" }; }

		protected override void OnShow(string current_scene) { shown_on = current_scene; }
	}

	/// <summary>
	/// Adds its priority to the shared list whenever it gets a turn and answers with reply; an
	/// invalid one is never asked, since LoadScene checks IsValid first.
	/// </summary>
	class TurnOffer : ISceneOffer
	{
		internal OfferReply reply = OfferReply.Rejected;
		internal bool valid = true;
		internal List<int> turns;

		public int priority { get; set; }
		public ICollection<string> ScenesList() { return null; }
		public OfferReply TryShow(string current_scene, string target_scene) { turns.Add(priority); return reply; }
		public string OfferScene() { return null; }
		public bool IsEmpty() { return false; }
		public bool IsValid() { return valid; }
	}

	class GameView : IOrderedView
	{
		internal bool visible;

		public void OnVisibilityChanged(bool visible) { this.visible = visible; }
	}

	[Fact]
	public void SmallBannerShowsOnEverySceneButInitSceneOnceTheSceneIsVisible()
	{
		var network = World.Start();
		Application.isEditor = true;
		SceneManager.LoadScene("Menu");
		new SmallBannerAdLifecycle();
		World.Frames(1);
		Assert.Contains(AdType.Banner, network.visible);
		ManagerGoogle.HideSmallBanner();
		Application.isEditor = false;

		ManagerGoogle.ShowSmallBanner(false, AdPosition.Top);
		ManagerGoogle.RefreshSmallBanner(AdPosition.Unknown, new AdSize(468, 60));
		Assert.True(ManagerGoogle.GetBannerVisible());
		Assert.Equal(AdPosition.Top, network.positions[AdType.Banner]);
		Assert.Equal(468, ManagerGoogle.GetAdSize().width);
		// The banner hides as soon as the fade starts darkening; after the fade it shows again
		// with the lifecycle's own Bottom position and standard size, not the Top and 468x60 set
		// by hand.
		SceneLoaderBase.LoadScene("Game");
		Assert.False(ManagerGoogle.GetBannerVisible());
		World.Frames(2);
		Assert.True(ManagerGoogle.GetBannerVisible());
		Assert.Equal(AdPosition.Bottom, ManagerGoogle.GetAdPos());
		Assert.Same(AdSize.Standard_banner_320x50, network.sizes[AdType.Banner]);

		// Overridden off, the banner stays hidden in Menu; InitScene never shows it, and back in
		// Menu it shows, so the override does not outlast those changes.
		ManagerGoogle.small_banner_lifecycle.OverrideSettings(false);
		SceneLoaderBase.LoadScene("Menu");
		World.Frames(2);
		Assert.DoesNotContain(AdType.Banner, network.visible);
		SceneLoaderBase.LoadScene("InitScene");
		World.Frames(2);
		Assert.False(ManagerGoogle.GetBannerVisible());
		SceneLoaderBase.LoadScene("Menu");
		World.Frames(2);
		Assert.True(ManagerGoogle.GetBannerVisible());
	}

	[Fact]
	public void NativeBannerHidesOnSceneChangeAndInSingleAdModeHidesTheSmallOne()
	{
		var network = World.Start();
		// In single ad mode, showing the native banner hides the small one, and hiding the native
		// brings it back.
		OBTAVELSettings.settings.advanced_ads_single_ad_mode = true;
		ManagerGoogle.ShowSmallBanner();
		ManagerGoogle.ShowNativeBanner();
		Assert.Contains(AdType.Native, network.visible);
		Assert.False(ManagerGoogle.GetBannerVisible());
		ManagerGoogle.RefreshNativeBanner(AdPosition.Top, AdSize.Standard_banner_320x50);
		Assert.Equal(AdPosition.Top, network.positions[AdType.Native]);
		Assert.Equal(AdPosition.Top, ManagerGoogle.GetNativePos());
		Assert.Same(AdSize.Standard_banner_320x50, ManagerGoogle.GetNativeSize());
		ManagerGoogle.HideNativeBanner();
		Assert.DoesNotContain(AdType.Native, network.visible);
		Assert.True(ManagerGoogle.GetBannerVisible());

		ManagerGoogle.ShowNativeBanner();
		SceneLoaderBase.LoadScene("Menu");
		World.Frames(2);
		Assert.DoesNotContain(AdType.Native, network.visible);
		ManagerGoogle.native_banner_lifecycle.OverrideSettings(true);
		SceneLoaderBase.LoadScene("Game");
		World.Frames(2);
		Assert.Contains(AdType.Native, network.visible);
		Assert.Same(AdSize.Native_banner_minimal_320x80, ManagerGoogle.GetNativeSize());
	}

	[Fact]
	public void AViewOfHigherOrderHidesBothBannersUntilItIsRemoved()
	{
		var network = World.Start();
		ManagerGoogle.ShowSmallBanner();
		ManagerGoogle.ShowNativeBanner();
		Assert.Equal(2, network.visible.Count);
		var view = new GameView();
		// Order 0 becomes the top, so the view shows and both banners hide; NotifyViews shows only
		// views whose order equals the top, so theirs must be lower.
		OrderedViewsManager.AddView(view, 0);
		Assert.True(view.visible);
		Assert.Empty(network.visible);
		OrderedViewsManager.RemoveView(view);
		Assert.Equal(2, network.visible.Count);
	}

	[Fact]
	public void SceneChangeOffersAnInterstitialUnlessLeavingAListedScene()
	{
		var network = World.Start();
		var offer = new ExitOffer();
		SceneLoaderBase.AddOffer(offer);
		SceneManager.LoadScene("InitScene");
		ManagerGoogle.SetInterDelayDone();
		SceneLoaderBase.LoadScene("Menu");
		Assert.False(ManagerGoogle.IsDisplayedInterstitial());
		World.Frames(1);
		Assert.Equal("Menu", SceneLoaderBase.GetCurrentSceneName());

		// Offers take their turn before the fade starts, so the interstitial shows at once and
		// sees Menu as the current scene.
		SceneLoaderBase.LoadScene("Game");
		Assert.True(ManagerGoogle.IsDisplayedInterstitial());
		Assert.Equal("Menu", offer.shown_on);
		World.Frames(1);
		Assert.Equal("Game", SceneLoaderBase.GetCurrentSceneName());
		network.CloseAd(true);
	}

	[Fact]
	public void OffersTakeTurnsByPriorityUntilOneProcessesTheChange()
	{
		World.Start();
		var turns = new List<int>();
		// Sorted 3, 2, 0, -1: 3 is invalid and gets no turn, 2 rejects, 0 processes and stops the
		// turns, so -1 is never asked and turns holds 2, 0.
		var offers = new[]
		{
			new TurnOffer { priority = 0, reply = OfferReply.Processed, turns = turns },
			new TurnOffer { priority = 3, valid = false, turns = turns },
			new TurnOffer { priority = 2, turns = turns },
			new TurnOffer { priority = -1, turns = turns }
		};
		foreach (var offer in offers)
			SceneLoaderBase.AddOffer(offer);
		SceneLoaderBase.LoadScene("Menu");
		Assert.Equal(new[] { 2, 0 }, turns);
		// Made invalid so these offers, still in the static list, act in no later scene change.
		foreach (var offer in offers)
			offer.valid = false;
	}
}
