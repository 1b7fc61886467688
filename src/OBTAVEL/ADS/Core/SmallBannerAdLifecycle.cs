/*
 * Standard banner whose first instance registers itself as ManagerGoogle.small_banner_lifecycle
 * and as a fade receiver. It is visible on every scene except InitScene unless overridden,
 * defaults to 320x50, and forwards a refresh to AdsInterop only when the base reports a change
 * with ads enabled.
 */
using OBTAVEL.SceneManagement;

namespace OBTAVEL.ADS.Core
{
	public class SmallBannerAdLifecycle : BaseBannerLifecycle
	{
		public SmallBannerAdLifecycle()
		{
			if (ManagerGoogle.small_banner_lifecycle == null)
			{
				ManagerGoogle.small_banner_lifecycle = this;
				ServiceFade.AddReceiver(this);
			}
		}

		protected override bool IsVisibleOnScene(string scene_name)
		{
			return true;
		}

		protected override AdSize GetSizeOnScene(string scene_name)
		{
			return AdSize.Standard_banner_320x50;
		}

		public override sealed bool Refresh(AdPosition ad_pos, AdSize ad_size)
		{
			if (base.Refresh(ad_pos, ad_size))
			{
				ManagerGoogle.LogMessage("Small banner internal refresh");
				AdsInterop.RefreshBannerAd(ad_pos, ad_size);
				return true;
			}
			return false;
		}

		internal sealed override void InternalShow()
		{
			ManagerGoogle.LogMessage("Small banner internal shown");
			AdsInterop.ShowBannerAd(false);
		}

		internal sealed override void InternalHide()
		{
			ManagerGoogle.LogMessage("Small banner internal hided");
			AdsInterop.HideBannerAd();
		}
	}
}
