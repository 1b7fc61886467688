namespace OBTAVEL
{
	/// <summary>
	/// The framework's settings, one shared instance that code reads live, so a change applies at
	/// once.
	/// </summary>
	public class OBTAVELSettings
	{
		public static OBTAVELSettings settings = new OBTAVELSettings();

		public float ads_interstitial_delay = 30;
		public float ads_rewarded_vidoe_delay = 0;
		public bool manager_google_debug = false;
		public bool advanced_ads_single_ad_mode = false;
	}
}
