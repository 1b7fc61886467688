/*
 * Native banner whose first instance registers itself as ManagerGoogle.native_banner_lifecycle and
 * as a fade receiver; later instances register nowhere. No scene shows it by default, so it
 * appears only through an override or a Show call, at 320x80 unless another size is given. Refresh
 * reaches AdsInterop only when the base reports a change.
 */
using OBTAVEL.SceneManagement;

namespace OBTAVEL.ADS.Core
{
	public class NativeBannerAdLifecycle : BaseBannerLifecycle
	{
		public NativeBannerAdLifecycle()
		{
			if (ManagerGoogle.native_banner_lifecycle == null)
			{
				ManagerGoogle.native_banner_lifecycle = this;
				ServiceFade.AddReceiver(this);
			}
		}

		protected override bool IsVisibleOnScene(string scene_name)
		{
			return false;
		}

		protected override AdSize GetSizeOnScene(string scene_name)
		{
			return AdSize.Native_banner_minimal_320x80;
		}

		public override sealed bool Refresh(AdPosition ad_pos, AdSize ad_size)
		{
			if (!base.Refresh(ad_pos, ad_size)) return false;

			ManagerGoogle.LogMessage("Native banner internal refresh");
			AdsInterop.RefreshNativeAd(ad_pos, ad_size);
			return true;
		}

		public override int GetVisibleOrder()
		{
			// In single-ad mode the order becomes int.MinValue + 1, one above the small banner's
			// default.
			if (OBTAVELSettings.settings.advanced_ads_single_ad_mode)
        		return base.GetVisibleOrder() + 1;
			return base.GetVisibleOrder();
		}

		internal sealed override void InternalShow()
		{
			ManagerGoogle.LogMessage("Native banner internal shown");
			AdsInterop.ShowNativeAd(false);
		}

		internal sealed override void InternalHide()
		{
			ManagerGoogle.LogMessage("Native banner internal hided");
			AdsInterop.HideNativeAd();
		}
	}
}
