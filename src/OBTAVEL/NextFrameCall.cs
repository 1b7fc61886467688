using System;
using UnityEngine;

namespace OBTAVEL
{
	public static class NextFrameCall
	{
		/// <summary>
		/// Lets the caller's event finish first, so the call sees the state that event leaves.
		/// </summary>
		public static void Add(Action action)
		{
			DelayedCallHandler.DelayedCall(action, 0);
		}

		/// <summary>
		/// Writing prefs to disk is slow, so it waits for the next frame rather than running inside
		/// the caller's event.
		/// </summary>
		public static void SavePrefs()
		{
			Add(PlayerPrefs.Save);
		}
	}
}
