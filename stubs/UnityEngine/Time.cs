// Stand-in for Unity's Time: moved on only by EngineLoop.Frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
	}
}
