// Stand-in for Unity's Screen: settable, so the host picks the screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static float dpi { get; set; }
	}
}
