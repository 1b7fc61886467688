// Stand-in for Unity's GameObject: a component added to it joins EngineLoop's frames.
namespace UnityEngine
{
	public class GameObject : Object
	{
		/// <summary>
		/// Nothing looks an object up here, so its name is not kept.
		/// </summary>
		public GameObject(string name)
		{
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			var component = new T();
			EngineLoop.components.Add(component);
			return component;
		}
	}
}
