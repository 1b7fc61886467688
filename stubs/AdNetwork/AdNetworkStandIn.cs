// Stand-in for the ad network, which can't be had here: it serves no real ads, only loads, shows
// and closes them as told, and reports each load to AdsInterop as the network's plug-in would.
using System.Collections.Generic;
using OBTAVEL.ADS;

namespace AdNetwork
{
	public class AdNetworkStandIn : IAdsManager
	{
		private const string net = "standin";

		/// <summary>
		/// While false, every load is a no-fill.
		/// </summary>
		public bool fill = true;
		public bool consent;
		public AdType? showing;
		public readonly HashSet<AdType> visible = new HashSet<AdType>();
		public readonly Dictionary<AdType, AdPosition> positions = new Dictionary<AdType, AdPosition>();
		public readonly Dictionary<AdType, AdSize> sizes = new Dictionary<AdType, AdSize>();

		private readonly HashSet<AdType> loaded = new HashSet<AdType>();

		public AdNetworkStandIn()
		{
			AdsInterop.manager = this;
		}

		public void InitialiseAds(bool ads_enabled)
		{
			Load(AdType.Rewarded);
			EnableAds(ads_enabled);
		}

		public void EnableAds(bool enabled)
		{
			if (enabled)
			{
				Load(AdType.Interstitial);
				Load(AdType.Banner);
				Load(AdType.Native);
			}
		}

		public void SetConsent(bool consent)
		{
			this.consent = consent;
		}

		public bool IsAdLoaded(AdType type)
		{
			return loaded.Contains(type);
		}

		public bool ShowAd(AdType type)
		{
			if (type == AdType.Banner || type == AdType.Native)
			{
				visible.Add(type);
				return true;
			}
			if (!loaded.Remove(type))
				return false;
			showing = type;
			AdsInterop.StatusChanged(type, net, false);
			return true;
		}

		public void HideAd(AdType type)
		{
			visible.Remove(type);
		}

		public void RefreshAd(AdType type, AdPosition ad_pos, AdSize ad_size)
		{
			if (ad_pos != AdPosition.Unknown)
				positions[type] = ad_pos;
			if (ad_size != null)
				sizes[type] = ad_size;
		}

		/// <summary>
		/// The viewer closes the showing full-screen ad; the next one of its type loads after.
		/// </summary>
		public void CloseAd(bool watched_to_end)
		{
			var type = showing.Value;
			showing = null;
			if (type == AdType.Rewarded)
			{
				if (watched_to_end)
					AdsInterop.RewardedCompleted();
				AdsInterop.RewardedClosed();
			}
			else
			{
				AdsInterop.InterstitialClosed();
			}
			Load(type);
		}

		private void Load(AdType type)
		{
			if (fill)
				loaded.Add(type);
			AdsInterop.StatusChanged(type, net, fill);
		}
	}
}
