using System;
using UnityEngine;

namespace OBTAVEL.ADS
{
	public static class AdUtils
	{
		/// <summary>
		/// The editor's dpi is the monitor's, so the size is scaled as on a phone, whose shorter side
		/// is 360 dp.
		/// </summary>
		public static Vector2 GetAdSizeForCurrentScreen(AdSize size)
		{
			var scale = Math.Min(Screen.width, Screen.height) / 360f;
			return new Vector2(size.width * scale, size.height * scale);
		}
	}
}
