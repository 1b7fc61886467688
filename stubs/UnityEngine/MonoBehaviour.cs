// Stand-in for Unity's MonoBehaviour: EngineLoop.Frame calls its Update, found by name as Unity does.
namespace UnityEngine
{
	public class MonoBehaviour : Object
	{
	}
}
