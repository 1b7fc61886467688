// Stand-in for Unity's Object: this stand-in unloads nothing on a scene load, so every object is
// kept and DontDestroyOnLoad has nothing to do.
namespace UnityEngine
{
	public class Object
	{
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}
}
