using System;

namespace OBTAVEL.ADS
{
	/// <summary>
	/// The one bridge to the ad network: calls go out to its manager, and its callbacks come back
	/// as events.
	/// </summary>
	public static class AdsInterop
	{
		/// <summary>
		/// Null until the network's manager registers itself; ManagerGoogle waits for it.
		/// </summary>
		public static IAdsManager manager;

		/// <summary>
		/// True from a successful show until its close has been raised.
		/// </summary>
		public static bool interstitial_shown { get; private set; }
		public static bool rewarded_shown { get; private set; }

		public static event Action<bool> OnAdsEnabled;
		public static event Action OnInterstitialShown;
		public static event Action OnInterstitialClosed;
		public static event Action OnRewardedShown;
		public static event Action OnRewardedClosed;
		public static event Action OnRewardedCompleted;
		public static event Action<AdType, string, bool> OnStatusChanged;

		/// <summary>
		/// Consent may come before the network registers, so it is kept until InitialiseAds; null
		/// while none was given.
		/// </summary>
		private static bool? consent;

		public static void InitialiseAds(bool ads_enabled)
		{
			if (consent != null)
				manager.SetConsent(consent.Value);
			manager.InitialiseAds(ads_enabled);
		}

		public static void EnableAds(bool enabled)
		{
			if (!enabled)
			{
				// Hidden through ManagerGoogle, so the banner lifecycles know they are off.
				ManagerGoogle.HideSmallBanner();
				ManagerGoogle.HideNativeBanner();
			}
			if (manager != null)
				manager.EnableAds(enabled);
			if (OnAdsEnabled != null)
				OnAdsEnabled(enabled);
		}

		public static void SetConsent(bool consent)
		{
			AdsInterop.consent = consent;
			if (manager != null)
				manager.SetConsent(consent);
		}

		public static bool ShowInterstitialAd()
		{
			if (!ShowAd(AdType.Interstitial))
				return false;
			interstitial_shown = true;
			if (OnInterstitialShown != null)
				OnInterstitialShown();
			return true;
		}

		public static bool ShowRewarded()
		{
			if (!ShowAd(AdType.Rewarded))
				return false;
			rewarded_shown = true;
			if (OnRewardedShown != null)
				OnRewardedShown();
			return true;
		}

		/// <summary>
		/// The event goes first and the flag clears after, since ManagerGoogle's handlers read the
		/// flag to tell a real close from a no-fill one.
		/// </summary>
		public static void InterstitialClosed()
		{
			if (OnInterstitialClosed != null)
				OnInterstitialClosed();
			interstitial_shown = false;
		}

		public static void RewardedClosed()
		{
			if (OnRewardedClosed != null)
				OnRewardedClosed();
			rewarded_shown = false;
		}

		public static void RewardedCompleted()
		{
			if (OnRewardedCompleted != null)
				OnRewardedCompleted();
		}

		public static void StatusChanged(AdType type, string net, bool available)
		{
			if (OnStatusChanged != null)
				OnStatusChanged(type, net, available);
		}

		public static void ShowBannerAd(bool not_used_arg)
		{
			ShowAd(AdType.Banner);
		}

		public static void HideBannerAd()
		{
			HideAd(AdType.Banner);
		}

		public static void RefreshBannerAd(AdPosition ad_pos, AdSize ad_size)
		{
			RefreshAd(AdType.Banner, ad_pos, ad_size);
		}

		public static void ShowNativeAd(bool not_used_arg)
		{
			ShowAd(AdType.Native);
		}

		public static void HideNativeAd()
		{
			HideAd(AdType.Native);
		}

		public static void RefreshNativeAd(AdPosition ad_pos, AdSize ad_size)
		{
			RefreshAd(AdType.Native, ad_pos, ad_size);
		}

		/// <summary>
		/// Without a manager nothing happens, since a game may create a banner lifecycle before the
		/// network registers.
		/// </summary>
		private static bool ShowAd(AdType type)
		{
			return manager != null && manager.ShowAd(type);
		}

		private static void HideAd(AdType type)
		{
			if (manager != null)
				manager.HideAd(type);
		}

		private static void RefreshAd(AdType type, AdPosition ad_pos, AdSize ad_size)
		{
			if (manager != null)
				manager.RefreshAd(type, ad_pos, ad_size);
		}
	}
}
