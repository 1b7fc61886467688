/*
 * Tracks one banner's wanted and actual visibility, position and size for subclasses that call the
 * native ad API. Show only registers the banner with OrderedViewsManager at GetVisibleOrder;
 * InternalShow or InternalHide runs when that manager calls OnVisibilityChanged, while Hide calls
 * InternalHide directly. Fade callbacks hide the banner as the screen darkens and reapply the
 * current scene's settings once it is fully visible; that refresh also clears the one-shot
 * overrides.
 */
using OBTAVEL.SceneManagement;
using UnityEngine;

namespace OBTAVEL.ADS.Core
{
	public abstract class BaseBannerLifecycle : IFadeCallbackReceiver, IOrderedView
	{
		// One-shot overrides for the next show only; RefreshForCurrentScene clears them.
		protected int allow_next_show = 0;
		protected AdPosition next_show_pos = AdPosition.Unknown;
		protected AdSize next_show_size = null;

		private bool visible_now = false;
		private bool should_visible = false;

		private AdPosition position;
		private AdSize size;

		public void OverrideSettings(bool? visible = null, AdPosition pos = AdPosition.Unknown, AdSize size = null)
		{
			// 0 means no override, 1 forces a show and -1 forces a hide on the next scene refresh.
			allow_next_show = visible == null ? 0 : (visible.Value ? 1 : -1);
			next_show_pos = pos;
			next_show_size = size;
		}

		protected BaseBannerLifecycle()
		{
			position = GetPositionOnScene(string.Empty);
			size = GetSizeOnScene(string.Empty);

			if (Application.isEditor)
			{
				// In the editor, the first scene refresh is queued for the next frame rather than
				// waiting for a fade.
				NextFrameCall.Add(RefreshForCurrentScene);
			}
		}

		void IFadeCallbackReceiver.OnScreenBecameFullyVisible()
		{
			RefreshForCurrentScene();
		}

		void IFadeCallbackReceiver.OnScreenBeganToGetDark()
		{
			Hide();
		}

		public virtual bool Refresh(AdPosition ad_pos, AdSize ad_size)
		{
			var have_changes = false;
			if (ad_pos != AdPosition.Unknown)
			{
				position = ad_pos;
				have_changes = true;
			}
			if (ad_size != null)
			{
				size = ad_size;
				have_changes = true;
			}

			// True only when a position or size was given and ads are enabled; subclasses push the
			// change to the native API only then.
			return have_changes && ManagerGoogle.IsAdmobEnabled();
		}

		public void RefreshForCurrentScene()
		{
			if (Application.isEditor || Application.isMobilePlatform)
			{
				var cur_scene_name = SceneLoaderBase.GetCurrentSceneName();
				var scene_visible = IsVisible(cur_scene_name);
				if (scene_visible)
				{
					var ad_pos = GetPosition(cur_scene_name);
					var ad_size = GetSize(cur_scene_name);
					Refresh(ad_pos, ad_size);
					Show();
				}
				else
				{
					Hide();
				}
			}

			// Overrides are cleared even off editor and mobile, where nothing else here runs.
			OverrideSettings();
		}

		public void Show()
		{
			if (ManagerGoogle.IsAdmobEnabled())
			{
				should_visible = true;
				OrderedViewsManager.AddView(this, GetVisibleOrder());
			}
		}

		public void Hide()
		{
			should_visible = false;
			visible_now = false;
			OrderedViewsManager.RemoveView(this);
			InternalHide();
		}

		public bool IsVisible() { return visible_now; }

		public bool IsVisible(string scene_name)
		{
			// An override, when set, decides visibility before the scene does.
			if (allow_next_show == 0)
			{
				// Without an override, InitScene never shows a banner.
				if (scene_name == "InitScene")
					return false;
				return IsVisibleOnScene(scene_name);
			}
			return allow_next_show > 0;
		}

		public virtual int GetVisibleOrder() { return int.MinValue; }

		void IOrderedView.OnVisibilityChanged(bool visible)
		{
			// Ignored while the banner is not wanted or the state is unchanged, so the native show
			// or hide runs once per change.
			if (should_visible && visible != visible_now)
			{
				visible_now = visible;
				if (visible)
				{
					InternalShow();
				}
				else
				{
					InternalHide();
				}
			}
		}

		public AdPosition GetPosition() { return position; }

		public AdPosition GetPosition(string scene_name)
		{
			if (next_show_pos == AdPosition.Unknown)
			{
				return GetPositionOnScene(scene_name);
			}
			return next_show_pos;
		}

		protected virtual AdPosition GetPositionOnScene(string scene_name) { return AdPosition.Bottom; }

		public AdSize GetSize() { return size; }

		public AdSize GetSize(string scene_name)
		{
			if (next_show_size == null)
			{
				return GetSizeOnScene(scene_name);
			}
			return next_show_size;
		}

		internal abstract void InternalShow();
		internal abstract void InternalHide();

		protected abstract bool IsVisibleOnScene(string scene_name);
		protected abstract AdSize GetSizeOnScene(string scene_name);

		/// <summary>
		/// Equality is by concrete type only: any two instances of one subclass are equal and hash
		/// alike.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			return obj is BaseBannerLifecycle && GetType() == obj.GetType();
		}

		public sealed override int GetHashCode()
		{
			return GetType().GetHashCode();
		}
	}
}
