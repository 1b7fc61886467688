using System;
using System.Collections.Generic;

namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Tells its receivers when the screen darkens and shows again around a scene change. It draws
	/// nothing: the overlay is the engine's.
	/// </summary>
	public static class ServiceFade
	{
		public static float fade_time = 0.5f;

		private static readonly List<IFadeCallbackReceiver> receivers = new List<IFadeCallbackReceiver>();

		public static void AddReceiver(IFadeCallbackReceiver receiver)
		{
			receivers.Add(receiver);
		}

		/// <summary>
		/// on_dark runs once the screen is dark, so what it changes is not seen until the fade-in.
		/// </summary>
		public static void Fade(Action on_dark)
		{
			foreach (var receiver in receivers)
				receiver.OnScreenBeganToGetDark();
			DelayedCallHandler.DelayedCall(() =>
			{
				on_dark();
				DelayedCallHandler.DelayedCall(OnFullyVisible, fade_time);
			}, fade_time);
		}

		private static void OnFullyVisible()
		{
			foreach (var receiver in receivers)
				receiver.OnScreenBecameFullyVisible();
		}
	}
}
