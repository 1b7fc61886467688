using UnityEngine;

namespace OBTAVEL.ADS
{
	/// <summary>
	/// A class, so that null can ask to keep the current size. Width and height are in dp, as ad
	/// networks give them.
	/// </summary>
	public class AdSize
	{
		public static readonly AdSize Standard_banner_320x50 = new AdSize(320, 50);
		public static readonly AdSize Native_banner_minimal_320x80 = new AdSize(320, 80);

		public readonly int width;
		public readonly int height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// A dp is one pixel at 160 dpi, so the device's density gives the pixels.
		/// </summary>
		public static Vector2 ConvertToPixels(AdSize size)
		{
			var scale = Screen.dpi / 160f;
			return new Vector2(size.width * scale, size.height * scale);
		}
	}
}
