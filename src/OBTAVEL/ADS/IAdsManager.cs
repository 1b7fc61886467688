namespace OBTAVEL.ADS
{
	/// <summary>
	/// The ad network's side of AdsInterop; the network's plug-in implements it and registers
	/// itself as AdsInterop.manager.
	/// </summary>
	public interface IAdsManager
	{
		void InitialiseAds(bool ads_enabled);
		void EnableAds(bool enabled);
		void SetConsent(bool consent);
		bool IsAdLoaded(AdType type);
		bool ShowAd(AdType type);
		void HideAd(AdType type);
		void RefreshAd(AdType type, AdPosition ad_pos, AdSize ad_size);
	}
}
