// Stand-in for Unity's Application: settable, so the host picks the platform.
namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor { get; set; }
		public static bool isMobilePlatform { get; set; }
	}
}
