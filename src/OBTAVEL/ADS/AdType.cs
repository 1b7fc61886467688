/*
 * Names the four ad kinds that AdsInterop shows, hides, refreshes or reports.
 */
namespace OBTAVEL.ADS
{
	public enum AdType
	{
		Banner,
		Native,
		Interstitial,
		Rewarded
	}
}
