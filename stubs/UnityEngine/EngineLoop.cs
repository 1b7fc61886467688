// Stand-in only, no Unity type: the host runs the engine's frames through it.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		/// <summary>
		/// Moves Time.time on and calls Update of every component added, once, as a Unity frame does.
		/// </summary>
		public static void Frame(float delta_time)
		{
			Time.time += delta_time;
			foreach (var component in components.ToArray())
			{
				var update = component.GetType().GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (update != null)
					update.Invoke(component, null);
			}
		}
	}
}
